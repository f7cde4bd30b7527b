/*
 * Item that is used by dropping it on one target spot. While dragged, its collider is off, and
 * with autoSnap it sits on the target whenever within snapDistance. Released close enough, it
 * frees any inventory spot above it, may hide or re-parent itself, and runs the target's Execute.
 * Otherwise it returns to the position recorded in Awake and gets its collider back.
 */
using UnityEngine;

public class ItemDraggable : DraggableBase
{
    [SerializeField] private bool disableOnSnapToSlot = true;
    private Vector2 basePosition;
    [SerializeField] private GameObject itemSpotGameObject;
    [SerializeField] private bool autoSnap = true;
    [SerializeField] private float snapDistance = 1f;
    [SerializeField] private bool setParentOnSnapToSlot;

    private IItemSpot itemDropSpot;
    bool isSnapped;
    private void Awake()
    {
        // This is recorded once, so later moves, including into an inventory spot, do not change
        // where a failed drop returns to.
        basePosition=transform.position;
        itemDropSpot = itemSpotGameObject.GetComponent<IItemSpot>();

    }   

    private void OnEnable()
    {
        // Each time the item becomes active, its target spot is shown too.
        itemSpotGameObject.SetActive(true);
    }

    public void SetSpot(GameObject spot)
    {
        itemSpotGameObject = spot;
        // Later drops go to the new target, which is expected to carry an IItemSpot.
        itemDropSpot = spot.GetComponent<IItemSpot>();
        
    }

    public override void OnDragStart()
    {
        base.OnDragStart();
        GetComponent<BoxCollider2D>().enabled = false;
        isSnapped = false;
    }

    public override void OnDrag(Vector2 position)
    {
        base.OnDrag(position);

        if (autoSnap && itemSpotGameObject != null)
        {
            float distance = Vector2.Distance(transform.position, itemSpotGameObject.transform.position);

            // This is re-evaluated every frame, so moving back out of range clears it.
            isSnapped = distance <= snapDistance;

            if (isSnapped)
            {
              
                transform.position = itemSpotGameObject.transform.position;
            }
        }
    }

    public override void OnDragEnd()
    {
        base.OnDragEnd();

        float distance = Vector2.Distance(
            transform.position,
            itemSpotGameObject.transform.position);

        // Example: with snapDistance 1, a target at (3,0) and the item dropped at (3.8,0), the
        // distance is 0.8, so the drop succeeds even without autoSnap.
        bool canSnap = isSnapped || distance <= snapDistance;

        if (canSnap && itemDropSpot != null)
        {
            // This frees the inventory slot when the item is parented under one, as
            // InventoryItemInteractable arranges.
            GetComponentInParent<InventorySpot>()?.Clear();

            if (disableOnSnapToSlot)
                gameObject.SetActive(false);

            if (setParentOnSnapToSlot)
                gameObject.transform.SetParent(itemSpotGameObject.transform);

            itemDropSpot.Execute();
        }
        else
        {
            // Return to start position
            transform.position = basePosition;
            GetComponent<BoxCollider2D>().enabled = true;
        }
    }
}
