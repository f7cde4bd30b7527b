/*
 * Room with no behaviour beyond reporting the TeenHoodRoom state.
 */
namespace Puzzles.Rooms
{
    public class TeenRoom : RoomBase
    {
        public override RoomState RoomState => global::RoomState.TeenHoodRoom;
    }
}
