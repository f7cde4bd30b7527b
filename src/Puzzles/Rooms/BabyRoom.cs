/*
 * Baby room whose door reveals its padlocks on the first click, while playing the intro clip and
 * showing the TeenHoodRoom mask.
 */
using DefaultNamespace;
using UnityEngine;

namespace Puzzles.Rooms
{
    public class BabyRoom : RoomBase
    {
        [SerializeField] private Door door;
        [SerializeField] private MasksManager masksManager;
        [SerializeField] private AudioClip introClip;

        public override RoomState RoomState => global::RoomState.BabyRoom;

        private bool doorClicked;
        
        private void Start()
        {
            door.OnInteract += OnDoorClick;
            // Hidden locks keep the door's CanInteract true, so the first click can reach it.
            door.SetShowLock(false);
        }

        private void OnDoorClick()
        {
            if (doorClicked)
            {
                return;
            }
            
            // Showing the locks below also makes the door report CanInteract false, and
            // doorClicked blocks any further calls as well.
            doorClicked = true;
            
            AudioManager.instance.PlaySfxAudioOneShot(introClip);
            
            door.SetShowLock(true);
            door.StartAppearAnimation();
            
            masksManager.SetMaskEnabled(RoomState.TeenHoodRoom, true);
        }
    }
}
