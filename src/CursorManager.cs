/*
 * Swaps the hardware cursor texture for each input state, and InputManager calls these setters on
 * hover, press and release. All textures share one hotspot, measured from the texture's top-left
 * corner.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
    public static CursorManager Instance;

    [SerializeField]Vector2 hotspot=Vector2.zero;
    [SerializeField] Texture2D defaultCursor;
    [SerializeField] Texture2D draggableCursor;
    [SerializeField] Texture2D interactableCursor;
    [SerializeField] Texture2D draggingCursor;
    [SerializeField] Texture2D releaseCursor;

    void Awake()
    {
        // Each Awake overwrites Instance, so the last one to wake wins, and the default cursor is
        // applied at once.
        Instance = this;
        SetDefault();
    }

    public void SetDefault()
    {
        Cursor.SetCursor(defaultCursor, hotspot, CursorMode.Auto);
    }

    public void SetDraggable()
    {
        Cursor.SetCursor(draggableCursor, hotspot, CursorMode.Auto);
    }

    public void SetInteractable()
    {
        Cursor.SetCursor(interactableCursor, hotspot, CursorMode.Auto);
    }

    public void SetDragging()
    {
        Cursor.SetCursor(draggingCursor, hotspot, CursorMode.Auto);
    }

    public void SetRelease()
    {
        Cursor.SetCursor(releaseCursor, hotspot, CursorMode.Auto);
    }
}
