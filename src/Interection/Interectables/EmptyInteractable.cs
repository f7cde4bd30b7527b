/*
 * Interactable whose Interact has no effect. Its default priority of -99 is the lowest of any
 * shown.
 */
using UnityEngine;

namespace Interection.Interectables
{
    public class EmptyInteractable : MonoBehaviour, IInteractable
    {
        [SerializeField] private int interactionPriority = -99;
        
        
        public bool CanInteract => enabled;
        public int Priority => interactionPriority;
        public void Interact()
        {
            
        }
    }
}
