/*
 * Holds the inventory spots in inspector order and hands out the first empty one, or null when all
 * are taken.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    public static InventoryManager Instance;
   [SerializeField] List<InventorySpot> spots=new List<InventorySpot>();

    private void Awake()
    {
        Instance = this;   
    }

    public InventorySpot GetFirstEmptySpot()
    {
        foreach (var spot in spots)
        {
            if (spot.IsEmpty())
                return spot;
        }

        return null;
    }
}
