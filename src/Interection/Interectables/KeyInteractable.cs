/*
 * Single-use key. Interacting disables it, fires the inspector event, unlocks padlock lockIndex on
 * every registered door, then destroys itself.
 */
using Puzzles;
using UnityEngine;
using UnityEngine.Events;

namespace Interection.Interectables
{
    public class KeyInteractable : MonoBehaviour, IInteractable
    {
        [SerializeField] private UnityEvent OnInteract;
        [SerializeField] private int lockIndex;
        
        public bool CanInteract { get; private set; } = true;
        public int Priority => 9999;
        
        public void Interact()
        {
            CanInteract = false;
            OnInteract?.Invoke();
            // lockIndex must be a valid padlock index on every registered door.
            Door.Unlock(lockIndex);
            
            Debug.Log("TESST");
            
            Destroy(gameObject);
        }
    }
}
