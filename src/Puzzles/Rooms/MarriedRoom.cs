/*
 * Room with no behaviour beyond reporting the MarriedRoom state.
 */
namespace Puzzles.Rooms
{
    public class MarriedRoom : RoomBase
    {
        public override RoomState RoomState => global::RoomState.MarriedRoom;
    }
}
