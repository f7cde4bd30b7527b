/*
 * One-shot interaction that hides itself and asks the masks manager to show the mask for the
 * configured room state.
 */
using UnityEngine;

namespace Interection.Interectables
{
    public class AddMaskInteractable : MonoBehaviour, IInteractable
    {
        [SerializeField] private int interactionPriority = 99;
        [SerializeField] private RoomState roomState;
        [SerializeField] private DefaultNamespace.MasksManager masksManager;
        
        public bool CanInteract => enabled;
        public int Priority => interactionPriority;
        
        private bool hasInteracted;

        
        public void Interact()
        {
            // After the first call, hasInteracted makes every later call do nothing.
            if (hasInteracted)
            {
                return;
            }
            
            hasInteracted = true;
            gameObject.SetActive(false);
            
            // roomState must have a registered mask, or the lookup throws.
            masksManager.SetMaskEnabled(roomState, true);
        }
    }
}
