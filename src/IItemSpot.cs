using UnityEngine;

/// <summary>
/// Declares a single parameterless Execute operation for implementing types.
/// </summary>
public interface IItemSpot
{
    void Execute();
}
