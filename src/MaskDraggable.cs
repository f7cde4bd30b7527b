/*
 * Mask the player drags onto the one face point that RoomManager holds. Dropped within
 * snapDistance, it takes the face, sends any mask already there home, copies the face's position
 * and rotation, and sets the room state it carries. Dropped anywhere else, it returns to its
 * starting pose. Its collider is off while it is on the face, so only another mask can displace
 * it.
 */
using UnityEngine;

public class MaskDraggable : DraggableBase
{
    [SerializeField] private RoomState roomState;
    [SerializeField] private float snapDistance = 1.2f;

    private Vector3 basePosition;
    private Quaternion baseRotation;

    private BoxCollider2D collider;
    private bool onFace;

    public RoomState RoomState => roomState;

    private FaceSnapPoint FacePoint =>
           RoomManager.Instance.FacePoint;
    void Start()
    {
        basePosition = transform.position;
        baseRotation = transform.rotation;
        collider = GetComponent<BoxCollider2D>();
    }

    public override void OnDragEnd()
    {
        if (IsNearFace())
            TrySnapToFace();
        else
            ReturnToBase();
    }

    private bool IsNearFace()
    {
        // Example: with snapDistance 1.2, a mask 1.0 from the face point snaps, while one 1.5 away
        // returns home.
        return Vector2.Distance(transform.position, FacePoint.transform.position) <= snapDistance;
    }

    private void TrySnapToFace()
    {
        if (!FacePoint.IsEmpty())
        {
            FacePoint.currentMaskDraggable.ReturnToBase();
        }

        SnapToFace();
    }

    private void SnapToFace()
    {
        ClearFaceIfNeeded();

        transform.position = FacePoint.transform.position;
        transform.rotation = FacePoint.transform.rotation;

        FacePoint.Assign(this);
        onFace = true;

        collider.enabled = false;

        OnPlacedOnFace();
    }

    private void ReturnToBase()
    {
        ClearFaceIfNeeded();

        transform.position = basePosition;
        transform.rotation = baseRotation;

        collider.enabled = true;
        onFace = false;
    }

    private void ClearFaceIfNeeded()
    {
        // The ownership check stops a mask from clearing a face that another mask now holds.
        if (onFace && FacePoint.currentMaskDraggable == this)
            FacePoint.Clear();
    }

    private void OnPlacedOnFace()
    {
        // The setter ignores an unchanged state, so placing the mask for the current room starts
        // no transition.
        RoomManager.Instance.CurrentRoomState=roomState;
    }
}
