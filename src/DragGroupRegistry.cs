/*
 * Static lookup from a group ID to the draggables in that group. SharedObjectsDraggable fills it
 * and reads it back when one member is dropped.
 */
using System.Collections.Generic;

public static class DragGroupRegistry
{
    private static Dictionary<string, List<SharedObjectsDraggable>> groups = new Dictionary<string, List<SharedObjectsDraggable>>();

    public static void Register(string groupID , SharedObjectsDraggable sharedObjectsDraggable)
    {
        if(!groups.ContainsKey(groupID))
        {
            // The list is created the first time an ID is seen, and registering the same object
            // again is ignored.
            groups[groupID]=new List<SharedObjectsDraggable>();
        }
        if(!groups[groupID].Contains(sharedObjectsDraggable))
        {
            groups[groupID].Add(sharedObjectsDraggable);
        }    
    }

    public static List<SharedObjectsDraggable> GetGroup(string groupID)
    {
        if (!groups.ContainsKey(groupID))
        {
            // An unknown ID gets a fresh empty list; a known ID returns the stored list itself.
            return new List<SharedObjectsDraggable>();
        }

        return groups[groupID];
    }

}
