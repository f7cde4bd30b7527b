/*
 * Room with no behaviour beyond reporting the ElderHoodRoom state.
 */
using UnityEngine;

namespace Puzzles.Rooms
{
    public class ElderRoom : RoomBase
    {
        public override RoomState RoomState => global::RoomState.ElderHoodRoom;
    }
}
