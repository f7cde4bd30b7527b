/*
 * A numbered key that reports its number through OnClicked when interacted with. While the mouse
 * is over its collider, it shows the hover sprite.
 */
using System;
using DefaultNamespace;
using UnityEngine;

namespace Puzzles
{
    public class KeypadButtons : MonoBehaviour, IInteractable
    {
        [SerializeField] private int number;
        [SerializeField] private SpriteRenderer spriteRenderer;
        [SerializeField] private Sprite normalSprite;
        [SerializeField] private Sprite hoverSprite;
        
        public SpriteRenderer SpriteRenderer => spriteRenderer;
        
        public event Action<int> OnClicked;
        
        private void OnMouseEnter()
        {
            // Skips the swap when no hover sprite is assigned, so the current sprite stays.
            if (hoverSprite)
            {
                spriteRenderer.sprite = hoverSprite;
            }
        }

        private void OnMouseExit()
        {
            if (normalSprite)
            {
                spriteRenderer.sprite = normalSprite;
            }
        }

        public bool CanInteract => enabled;
        /// <summary>
        /// Fixed priority. CanInteract follows whether the component is enabled.
        /// </summary>
        public int Priority => 999;
        
        public void Interact()
        {
            Debug.Log($"INTERACTED WITH NUMBER {number}");
            OnClicked?.Invoke(number);
        }
    }
}
