/*
 * Callbacks a drag source receives at start, per pointer position, and end.
 */
using UnityEngine;

public interface IDraggable
{
    void OnDragStart();
    void OnDrag(Vector2 position);
    void OnDragEnd();
}
