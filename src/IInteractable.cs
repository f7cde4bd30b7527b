using UnityEngine;

/// <summary>
/// Contract for interactables: an availability flag, a priority and an action.
/// </summary>
public interface IInteractable
{
    bool CanInteract { get; }
    int Priority { get; }
    void Interact();
}
