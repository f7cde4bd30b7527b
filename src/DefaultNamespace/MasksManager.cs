/*
 * Looks up masks by room state and turns them on or off on request. Awake registers every
 * serialized mask and hides it, so each mask stays hidden until SetMaskEnabled shows it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DefaultNamespace
{
    public class MasksManager: MonoBehaviour
    {
        [SerializeField] private MaskDraggable[] masks;
        private Dictionary<RoomState, MaskDraggable> masksDictionary = new Dictionary<RoomState, MaskDraggable>();
        
        private void Awake()
        {
            foreach (MaskDraggable mask in masks)
            {
                // Two masks with the same RoomState make Add throw.
                masksDictionary.Add(mask.RoomState, mask);
                mask.gameObject.SetActive(false);
            }
        }
        
        public void SetMaskEnabled(RoomState roomState, bool enable)
        {
            // Throws if no mask was registered for roomState.
            masksDictionary[roomState].gameObject.SetActive(enable);
        }

        private void Update()
        {
            // Holding left Alt and left Control while pressing K shows every mask at once.
            if (Input.GetKey(KeyCode.LeftAlt) && Input.GetKey(KeyCode.LeftControl) && Input.GetKeyDown(KeyCode.K))
            {
                foreach (MaskDraggable mask in masks)
                {
                    mask.gameObject.SetActive(true);
                }
            }
        }
    }
}
