/*
 * Room with no behaviour beyond reporting the BachelorRoom state.
 */
namespace Puzzles.Rooms
{
    public class BachelorRoom : RoomBase
    {
        public override RoomState RoomState => global::RoomState.BachelorRoom;
    }
}
