/*
 * Inventory item that moves between InventorySpot slots. Picking it up frees its spot and
 * re-parents it to the current room's holder. While dragging it can jump to the nearest empty spot
 * within snapDistance. On release it settles into the hovered spot or the nearest empty one,
 * becoming that spot's child and registered item. With no spot in range, it stays where it was
 * dropped.
 */
using System.Linq;
using UnityEngine;

public class InventoryItemDraggable : DraggableBase
{
    [SerializeField] private float snapDistance = 1f;
    private InventorySpot currentSpot;
    private InventorySpot hoveredSpot;
    [SerializeField] bool autoSnap;

    Transform RoomRoot =>
        RoomManager.Instance
            .Get(RoomManager.Instance.CurrentRoomState)
            .Holder.transform;

    public override void OnDragStart()
    {
        // When the item is not in a spot there is nothing to release, and it keeps its current
        // parent.
        if (currentSpot == null)
            return;

        // Clearing first makes the spot just left count as empty again, so the item can be dropped
        // straight back into it.
        currentSpot.Clear();
        currentSpot = null;

        transform.SetParent(RoomRoot, true);
    }

    public override void OnDrag(Vector2 position)
    {
        Debug.Log("DRAGGING");
        if (autoSnap)
        {
            hoveredSpot = FindNearestEmptySpot(position);

            if (hoveredSpot != null)
            {
                transform.position = (Vector2)hoveredSpot.transform.position;
                return;
            }
        }
        
        base.OnDrag(position);
    }

    public override void OnDragEnd()
    {
        // The spot found during the last autoSnap drag frame wins; otherwise the search runs from
        // the drop position.
        InventorySpot targetSpot = hoveredSpot ?? FindNearestEmptySpot(transform.position);

        hoveredSpot = null;

        if (targetSpot != null)
        {
            SnapToSpot(targetSpot);
        }
    }

    private void SnapToSpot(InventorySpot spot)
    {
        currentSpot = spot;

        transform.SetParent(spot.transform , true);
        transform.position = (Vector2)spot.transform.position;

        spot.AssignItem(this);
    }

    private InventorySpot FindNearestEmptySpot(Vector2 origin)
    {
        Collider2D[] hits = Physics2D.OverlapCircleAll(origin, snapDistance);

        InventorySpot closest = null;
        float closestDist = float.MaxValue;

        Debug.Log(
            $"RETURNING {hits.Length} HITS: {string.Join(", ", hits.Select(x => x.name))}");

        foreach (Collider2D hit in hits)
        {
            if (!hit.TryGetComponent(out InventorySpot spot))
                continue;

           
            // A spot holding either kind of item is skipped.
            if (!spot.IsEmpty())
                continue;

            float dist = Vector2.Distance(origin, hit.transform.position);

            // Strict less-than keeps the first of equally distant spots. With spots 0.4 and 0.7
            // away, the 0.4 spot is returned.
            if (dist < closestDist)
            {
                closestDist = dist;
                closest = spot;
            }
        }

        return closest;
    }
}
