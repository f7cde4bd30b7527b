/*
 * Shows the calendar's tearable pages only while this room is shown, and hides them on wake.
 */
using UnityEngine;

namespace Puzzles.Rooms
{
    public class DivorcedRoom : RoomBase
    {
        [SerializeField] private Calendar calendar;
        
        public override RoomState RoomState => global::RoomState.PostDivorceRoom;
        

        private void Awake()
        {
            calendar.SetTearablePapersVisible(false);
        }

        protected override void OnRoomSetShow(bool show)
        {
            calendar.SetTearablePapersVisible(show);
        }
    }
}
