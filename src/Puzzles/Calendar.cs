/*
 * Shows the calendar sprite for the current room state and tracks the tearable pages. Awake builds
 * the state-to-sprite table, subscribes to room state changes and applies the current state at
 * once, then hooks each page's OnCleared. Every cleared page nudges the calendar. Once no pages
 * remain, the ElderHoodRoom mask, which Awake hid, is shown.
 */
using System;
using System.Collections.Generic;
using Interection.Draggables;
using UnityEngine;

namespace Puzzles
{
    [Serializable]
    public struct CalendarPair
    {
        public RoomState roomState;
        public Sprite sprite;
    }
    
    public class Calendar: MonoBehaviour
    {
        [SerializeField] private CalendarPair[] calendarPairs;
        [SerializeField] private RoomManager roomManager;
        [SerializeField] private SpriteRenderer calendarRenderer;
        [SerializeField] private DefaultNamespace.MasksManager masksManager;
        [SerializeField] private List<GameObject> calendarPapers = new List<GameObject>();
        [SerializeField] private List<PaperDraggable> paperDraggables = new List<PaperDraggable>();
        [SerializeField] private GameObject tearablePapersGroup;
        [SerializeField] private DefaultNamespace.Animations.RotationNudgeTween nudgeTween;
        
        private Dictionary<RoomState, CalendarPair> calendarDictionary = new Dictionary<RoomState, CalendarPair>();
        
        private void Awake()
        {
            foreach (var pair in calendarPairs)
            {
                // A repeated roomState makes Add throw.
                calendarDictionary.Add(pair.roomState, pair);
            }
            
            tearablePapersGroup.SetActive(false);

            roomManager.OnRoomStateUpdated += OnRoomStateUpdated;
            // Applying the current state here sets the sprite before any change event arrives.
            OnRoomStateUpdated(roomManager.CurrentRoomState);

            foreach (var paper in calendarPapers)
            {
                // Each entry of calendarPapers must carry a PaperDraggable. Entries already put in
                // paperDraggables through the inspector also count as remaining pages.
                var paperDraggable = paper.GetComponent<PaperDraggable>();
                paperDraggables.Add(paperDraggable);
                paperDraggable.OnCleared += OnClearedPaper;
            }
            
            // masksManager must already hold an ElderHoodRoom mask, or this lookup throws.
            masksManager.SetMaskEnabled(RoomState.ElderHoodRoom, false);
        }
        
        public void SetTearablePapersVisible(bool on)
        {
            tearablePapersGroup.SetActive(on);
        }

        private void OnClearedPaper(PaperDraggable draggable)
        {
            nudgeTween.StartAnimation();
            // For example, with three pages the mask appears only on the third clear.
            paperDraggables.Remove(draggable);

            if (paperDraggables.Count > 0)
            {
                return;
            }
            
            masksManager.SetMaskEnabled(RoomState.ElderHoodRoom, true);
        }

        private void OnRoomStateUpdated(RoomState state)
        {
            if (!calendarDictionary.TryGetValue(state, out CalendarPair calendarPair))
            {
                // Every RoomState the room manager can report needs a matching CalendarPair.
                throw new Exception($"Could not find calendar with state {state}");
            }
            
            calendarRenderer.sprite = calendarPair.sprite;
        }
    }
}
