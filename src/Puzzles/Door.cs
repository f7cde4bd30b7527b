/*
 * Door with padlocks that is also an interactable. Every awakened door joins a static list, so
 * Unlock(index) reaches all of them. Active doors break that padlock and shake, while inactive
 * ones just hide it. The door can be interacted with only while its locks are hidden.
 */
using System;
using System.Collections.Generic;
using DefaultNamespace;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace Puzzles
{
    public class Door : MonoBehaviour, IInteractable
    {
        [SerializeField] private Padlock[] locks;
        [SerializeField] private AnimationCurve invertedCurve;
        
        /// <summary>
        /// Shared by all doors. A door whose GameObject never became active has not run Awake and
        /// is not in the list.
        /// </summary>
        private static List<Door> _allDoors = new List<Door>();
        private bool isLockedVisible = false;
        
        
        public bool CanInteract => isLockedVisible == false;
        /// <summary>
        /// Has no setter or initializer, so it always reads 0.
        /// </summary>
        public int Priority { get; }
        public event Action OnInteract;
        
        private void Awake()
        {
            _allDoors.Add(this);
        }

        public static void Unlock(int index)
        {
            foreach (Door door in _allDoors)
            {
                door.UnlockInternal(index);
            }
        }
        
        private void UnlockInternal(int index)
        {
            // index must be valid in this door's locks array, or the access throws.
            if (!gameObject.activeInHierarchy)
            {
                locks[index].gameObject.SetActive(false);
                return;
            }
            
            locks[index].StartBreakAnimation();
            
            transform.DOShakePosition(2f, 0.05f).SetEase(invertedCurve);
        }

        public void StartAppearAnimation()
        {
            foreach (Padlock padlock in locks)
            {
                padlock.StartAppearAnimation();
            }
            
            transform.DOShakePosition(5f, 0.05f);
        }

        public void SetShowLock(bool show)
        {
            isLockedVisible = show;
            
            Debug.Log(show);
            foreach (Padlock padlock in locks)
            {
                padlock.gameObject.SetActive(show);
            }
        }
        
        public void Interact()
        {
            OnInteract?.Invoke();
        }

        private void OnDestroy()
        {
            _allDoors.Remove(this);
        }
    }
}
