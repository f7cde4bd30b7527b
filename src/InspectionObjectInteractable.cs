/*
 * Clickable object that hides its own GameObject when clicked. Its default priority of -99 lets
 * any higher-priority interactable under the same point win.
 */
using UnityEngine;

public class InspectionObjectInteractable : MonoBehaviour ,IInteractable
{
    [SerializeField] int interactionPriority = -99;

   

public bool CanInteract => enabled;

    public int Priority => interactionPriority;

    public void Interact()
    {
      ObjectDisabler();  
    }


    public void ObjectDisabler()
    {
        this.gameObject.SetActive(false);
    }

    public void ObjectEnabler()
    {
        this.gameObject.SetActive(true);
    }
}
