/*
 * Click target that activates a configured GameObject. It stays visible itself, and later clicks
 * leave the object active.
 */
using UnityEngine;

public class ObjectEnablerInteractable : MonoBehaviour, IInteractable
{
    [SerializeField] int interactionPriority;
    [SerializeField] GameObject objectToBeActive;

    public bool CanInteract => enabled;

    public int Priority => interactionPriority;

    public void Interact()
    {
       ObjectEnabler();
    }

    public void ObjectEnabler()
    {
        objectToBeActive.SetActive(true);
    }
}
