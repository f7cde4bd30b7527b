/*
 * Default drag behaviour used through IDraggable: the object follows the cursor, and start and end
 * only log so that subclasses can override them.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class DraggableBase : MonoBehaviour, IDraggable
{
    public virtual void OnDragStart()
    {
        Debug.Log("OnDragStart");
    }

    public virtual void OnDrag(Vector2 position)
    {
        transform.position = position;
    }

    public virtual void OnDragEnd()
    {
        Debug.Log("OnDragEnd");
    }
}
