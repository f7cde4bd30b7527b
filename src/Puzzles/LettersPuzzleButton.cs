/*
 * Step button for one letter slot. Interacting raises OnClicked with the button itself, which
 * carries its slot index and whether it steps up or down.
 */
using System;
using UnityEngine;

namespace Puzzles
{
    public class LettersPuzzleButton : MonoBehaviour, IInteractable
    {
        [SerializeField] private int index;
        [SerializeField] private bool isUp;
        
        public bool CanInteract => enabled;
        public int Priority => 99;
        public int Index => index;
        public bool IsUp => isUp;
        
        public event Action<LettersPuzzleButton> OnClicked;
        
        public void Interact()
        {
            OnClicked?.Invoke(this);
        }
    }
}
