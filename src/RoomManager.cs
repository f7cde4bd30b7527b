/*
 * Persistent singleton that owns the current room state and reacts to each change. Setting a new
 * CurrentRoomState records the old state and plays the effect clip for that transition. It also
 * restarts the background loop, calls SetShow on every room and raises OnRoomStateUpdated. Rooms
 * and transition audio come from inspector lists, copied into dictionaries in Awake, where the
 * first entry for a key wins.
 */
using Puzzles.Rooms;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RoomManager : MonoBehaviour
{
    public static RoomManager Instance;

    private RoomState currentRoomState;
    private RoomState previousRoomState;


    public RoomState CurrentRoomState
    {
        get => currentRoomState;
        set
        {
            // Assigning the current value does nothing, so no sound or room refresh is repeated.
            if (currentRoomState == value)
                return;

            previousRoomState = currentRoomState;
            currentRoomState = value;

            OnRoomStateChanged();
        }
    }

    public RoomState PreviousRoomState => previousRoomState;

    public FaceSnapPoint FacePoint;

    [SerializeField] private List<RoomBase> rooms;

    private GameObject currentRoomPrefab;

    public event Action<RoomState> OnRoomStateUpdated;

    [SerializeField] private List<AudioScriptable> roomAudios;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        InitializeDictionary();

        // The field is set directly, so the starting state plays no audio and updates no room.
        currentRoomState = RoomState.BabyRoom;
    }

    private void InitializeDictionary()
    {
        roomPrefabDictionary.Clear();

        foreach (RoomBase room in rooms)
        {
            if (!roomPrefabDictionary.ContainsKey(room.RoomState))
            {
                roomPrefabDictionary.Add(room.RoomState, room);
            }
        }

        foreach (AudioScriptable audioScriptable in roomAudios)
        {
            if (!roomAudioDict.ContainsKey(audioScriptable.RoomTransition))
            {
                roomAudioDict.Add(audioScriptable.RoomTransition, audioScriptable);
            }
        }

        Debug.Log("Dict initialized with " + roomPrefabDictionary.Count + " rooms and " + roomAudioDict.Count + " audios.");
    }

    private void OnRoomStateChanged()
    {
        Debug.Log("Room State Changed to: " + CurrentRoomState.ToString() + "from: " + PreviousRoomState.ToString());

        AudioManager.instance?.PlaySfxAudio(GetRoomAudio(PreviousRoomState, CurrentRoomState));

        AudioManager.instance?.PlayBGAudio(GetRoomAudio(PreviousRoomState, CurrentRoomState));

        foreach (var (state, room) in roomPrefabDictionary)
        {
            // Each room gets true only if its state matches the current one.
            room.SetShow(state == currentRoomState);
        }
        OnRoomStateUpdated?.Invoke(currentRoomState);
    }

    public RoomBase Get(RoomState state)
    {
        // This uses the indexer, so a state with no configured room throws KeyNotFoundException.
        return roomPrefabDictionary[state];
    }

    Dictionary<RoomState, RoomBase> roomPrefabDictionary = new Dictionary<RoomState, RoomBase>();


    Dictionary<RoomTransition, AudioScriptable> roomAudioDict = new Dictionary<RoomTransition, AudioScriptable>();

    public AudioScriptable GetRoomAudio(RoomState from,RoomState to)
    {
        // Any move into ElderHoodRoom uses the MarriedRoom-to-ElderHoodRoom asset whatever the
        // source state, and that entry must be configured.
        if(to==RoomState.ElderHoodRoom)
        {
            RoomTransition ts = new RoomTransition
            {
                From =RoomState.MarriedRoom,
                To = RoomState.ElderHoodRoom
            };
            return roomAudioDict[ts];
        }
        // TeenHoodRoom shares BachelorRoom's audio at both ends. For example, BabyRoom to
        // TeenHoodRoom looks up BabyRoom to BachelorRoom.
        if(from==RoomState.TeenHoodRoom)
        {
            from = RoomState.BachelorRoom;
        }
        if(to== RoomState.TeenHoodRoom)
        {
            to= RoomState.BachelorRoom;
        }
        // A move between the two merged rooms would otherwise be a self-transition, so it reuses
        // the BabyRoom-to-BachelorRoom asset.
        if (from == RoomState.BachelorRoom&& to == RoomState.BachelorRoom)
        {
            RoomTransition ts = new RoomTransition
            {
                From = RoomState.BabyRoom,
                To = RoomState.BachelorRoom
            };
            return roomAudioDict[ts];
        }
        RoomTransition transition = new RoomTransition
        {
            From = from,
            To = to
        };

        // Any other pair returns null when no asset matches.
        if (roomAudioDict.TryGetValue(transition, out AudioScriptable audioScriptable))
        {
            return audioScriptable;
        }
        return null;
    }
}
