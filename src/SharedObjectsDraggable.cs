/*
 * Draggable that belongs to a named group. When it is dropped, every other registered member of
 * its group jumps to its position. An empty groupID opts the object out of both registering and
 * this pull.
 */
using System.Collections.Generic;
using UnityEngine;

public class SharedObjectsDraggable : DraggableBase
{
    public string groupID;

    public void ForceRegister() { Register(); }

    void Register()
    {
        if (!string.IsNullOrEmpty(groupID))
        {
            DragGroupRegistry.Register(groupID, this);
        }
    }

    public override void OnDragEnd()
    {
        if (!string.IsNullOrEmpty(groupID))
        {
            List<SharedObjectsDraggable> group = DragGroupRegistry.GetGroup(groupID);
            foreach (SharedObjectsDraggable item in group)
            {
                // The dragged object is skipped, so it stays where it was dropped.
                if (item != this)
                {
                    item.transform.position = this.transform.position;
                }
            }
        }
    }
}
