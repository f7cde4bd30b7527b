/*
 * Single-occupant slot that MaskDraggable fills and clears; a null mask reference means the slot
 * is empty. The editor gizmo switches from the empty colour to the occupied colour to show this.
 */
using UnityEngine;

public class FaceSnapPoint : MonoBehaviour
{
    [Header("Gizmo")]
    public float gizmoRadius = 0.3f;
    public Color emptyColor = Color.green;
    public Color occupiedColor = Color.red;

    public MaskDraggable currentMaskDraggable;

    public bool IsEmpty()
    {
        return currentMaskDraggable == null;
    }

    public void Assign(MaskDraggable maskDraggable)
    {
        // This replaces any occupant without telling it, so MaskDraggable sends the old mask home
        // first.
        currentMaskDraggable = maskDraggable;
    }

    public void Clear()
    {
        currentMaskDraggable = null;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = IsEmpty() ? emptyColor : occupiedColor;
        Gizmos.DrawWireSphere(transform.position, gizmoRadius);
    }
}
