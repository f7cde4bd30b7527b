/*
 * Base for rooms. Each room reports its RoomState, and SetShow switches the holder object before
 * calling the OnRoomSetShow hook, which subclasses may override.
 */
using UnityEngine;

namespace Puzzles.Rooms
{
    public abstract class RoomBase : MonoBehaviour
    {
        [SerializeField] private GameObject holder;
        
        public abstract RoomState RoomState { get; }
        public GameObject Holder => holder;

        public void SetShow(bool show)
        {
            holder.SetActive(show);
            OnRoomSetShow(show);
        }
        
        protected virtual void OnRoomSetShow(bool show)
        {
            
        }
    }
}
