using System;
using UnityEngine;

/// <summary>
/// Drop target that ItemDraggable triggers. It may deactivate itself, then raises
/// OnItemSpotExecuted for listeners.
/// </summary>
public class ItemSpot : MonoBehaviour, IItemSpot
{
    [SerializeField] private bool disableWhenExecuted;
    public event Action OnItemSpotExecuted;

    public void Execute()
    {
        Debug.Log("Item spot executed");

        if (disableWhenExecuted)
            gameObject.SetActive(false);

        OnItemSpotExecuted?.Invoke();
    }
}
