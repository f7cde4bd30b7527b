/*
 * Turns left-mouse input into drag and click events for the 2D objects under the cursor. Every
 * frame it converts the cursor to world space and updates the cursor icon. It then starts a drag
 * or a click on press, forwards positions while the button is held, or ends the drag on release.
 * The single draggable being dragged is kept in currentDraggable. Draggables take precedence over
 * interactables under the same point.
 */
using System.Linq;
using UnityEngine;

public class InputManager : MonoBehaviour
{
    private IDraggable currentDraggable;
    private Camera mainCamera;

    void Start()
    {
        mainCamera = Camera.main;
    }

    void Update()
    {
        // This needs Camera.main, which Start caches; the cast to Vector2 drops the depth.
        Vector2 mousePosition = mainCamera.ScreenToWorldPoint(Input.mousePosition);

        HandleHover(mousePosition);

        // On the press frame only HandleMouseDown runs, so the first OnDrag call comes one frame
        // later.
        if (Input.GetMouseButtonDown(0))
        {
            HandleMouseDown(mousePosition);
        }
        else if (Input.GetMouseButton(0) && currentDraggable != null)
        {
            currentDraggable.OnDrag(mousePosition);
        }
        else if (Input.GetMouseButtonUp(0) && currentDraggable != null)
        {
            currentDraggable.OnDragEnd();
            currentDraggable = null;
            CursorManager.Instance.SetRelease();
        }
    }

    private void HandleHover(Vector2 mousePosition)
    {
        // During a drag the cursor keeps the icon set on press and is not recalculated.
        if (currentDraggable != null)
            return;

        // A zero direction makes this a point test that returns every 2D collider under the
        // cursor.
        RaycastHit2D[] hits = Physics2D.RaycastAll(mousePosition, Vector2.zero);

        if (hits.Length == 0)
        {
            CursorManager.Instance.SetDefault();
            return;
        }

        foreach (RaycastHit2D hit in hits)
        {
            IDraggable draggable = hit.collider.GetComponent<IDraggable>();

            if (draggable != null)
            {
                CursorManager.Instance.SetDraggable();
                return;
            }
        }

        IInteractable interactable = GetHighestPriorityInteractable(hits);
        if (interactable != null)
        {
            CursorManager.Instance.SetInteractable();
        }
        else
        {
            CursorManager.Instance.SetDefault();
        }
    }
    private void HandleMouseDown(Vector2 mousePosition)
    {
        RaycastHit2D[] hits = Physics2D.RaycastAll(mousePosition, Vector2.zero);

        if (hits.Length == 0)
        {
            return;
        }

        // --- DRAG CHECK ---
        foreach (RaycastHit2D hit in hits)
        {
            IDraggable draggable = hit.collider.GetComponent<IDraggable>();

            if (draggable != null)
            {
                // The first hit in array order that has an IDraggable becomes the dragged object.
                currentDraggable = draggable;
                draggable.OnDragStart();

                CursorManager.Instance.SetDragging();

                return;
            }
        }

        // --- INTERACTABLE CHECK ---
        IInteractable interactable = GetHighestPriorityInteractable(hits);
        Debug.Log("HITS " + string.Join(", ", hits.Select(x => x.collider.name)));
        interactable?.Interact();

        return;
    }
    /// <summary>
    /// Among the hits that carry an IInteractable, this picks the highest Priority, and ties keep
    /// raycast order. With priorities 0 and -99, the 0 one wins; with no interactable it returns
    /// null.
    /// </summary>
    private IInteractable GetHighestPriorityInteractable(RaycastHit2D[] hits)
    {
        return hits
            .Select(h => h.collider.GetComponent<IInteractable>())
            .Where(i => i != null)
            .OrderByDescending(i => i.Priority)
            .FirstOrDefault();
    }
}
