/*
 * Asset that pairs a room transition with its background clip, its one-shot effect clip and the
 * background replay period in seconds.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AudioScriptable", menuName = "ScriptableObjects/AudioScriptable", order = 1)]
public class AudioScriptable : ScriptableObject
{
    public RoomTransition RoomTransition;
    public RoomState RoomState;
    public AudioClip BgAudioClip;
    public AudioClip SfxAudioClip;
    public float AudioDuaration;
}
