/*
 * Room stages, plus a serializable from/to pair of them.
 */
using System;
using Puzzles;
using Puzzles.Rooms;
using UnityEngine;

/// <summary>
/// Values count from 0 in declaration order, so reordering them changes stored values.
/// </summary>
public enum RoomState
{
    BabyRoom,
    TeenHoodRoom,
    BachelorRoom,
    MarriedRoom,
    PostDivorceRoom,
    ElderHoodRoom
}

[Serializable]
public struct RoomTransition
{
    public RoomState From;
    public RoomState To;
}
