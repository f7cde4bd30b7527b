/*
 * Inventory slot with one field for each draggable item type. It is empty only when both fields
 * are null, and Clear empties both.
 */
using UnityEngine;

public class InventorySpot : MonoBehaviour
{
    public InventoryItemDraggable currentItem;
    public ItemDraggable currentDraggableItem;

    public bool IsEmpty() => currentDraggableItem == null && currentItem == null;

    /// <summary>
    /// The overload is chosen by the argument's static type.
    /// </summary>
    public void AssignItem(InventoryItemDraggable item)
    {
        currentItem = item;
    }
    public void AssignItem(ItemDraggable item)
    {
        currentDraggableItem = item;

    }

    public void Clear()
    {
        currentItem = null;
        currentDraggableItem = null;
    }
}
