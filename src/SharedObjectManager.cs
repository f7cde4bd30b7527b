/*
 * Registers the listed shared draggables with DragGroupRegistry in Awake, so the groups are filled
 * before any drop.
 */
using System.Collections.Generic;
using UnityEngine;

public class SharedObjectManager : MonoBehaviour
{
    [SerializeField] List<SharedObjectsDraggable> sharedObjects = new List<SharedObjectsDraggable>();
    private void Awake()
    {
        foreach (SharedObjectsDraggable sharedObject in sharedObjects)
        {
            sharedObject.ForceRegister();
        }
    }
}
