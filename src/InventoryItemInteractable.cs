/*
 * Click target that moves a linked object into the first empty inventory spot. It hides itself,
 * parents the linked object under the spot, registers its ItemDraggable there and shows it. Awake
 * keeps the linked object hidden until then.
 */
using UnityEngine;

public class InventoryItemInteractable : MonoBehaviour,IInteractable
{
    [SerializeField] GameObject inventoryItemPrefab;
    [SerializeField] int interactionPriority;

    public bool CanInteract => enabled;

    public int Priority => interactionPriority;

    private void Awake()
    {
       inventoryItemPrefab.SetActive(false);
    }

    public void Interact()
    {
        InventorySpot spot = InventoryManager.Instance.GetFirstEmptySpot();

        // With a full inventory nothing changes, so the pickup can be tried again later.
        if (spot == null)
        {
            Debug.LogWarning("No empty inventory spot available!");
            return;
        }

        gameObject.SetActive(false);

        inventoryItemPrefab.transform.SetParent(spot.transform);
        inventoryItemPrefab.transform.position = spot.transform.position;

        ItemDraggable savedItem = inventoryItemPrefab.GetComponent<ItemDraggable>();

        if (savedItem != null)
        {
            spot.AssignItem(savedItem);
        }
        else
        {
            Debug.LogWarning("Inventory prefab is missing ItemDraggable component!");
        }

        inventoryItemPrefab.SetActive(true);
    }

}
