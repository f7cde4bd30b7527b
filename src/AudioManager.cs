/*
 * Plays game audio through two sources: a background source that loops clips chosen per room
 * transition, and an effects source for one-shot clips such as the fixed success and failure
 * sounds. Other scripts reach it through the static instance that Awake sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    [SerializeField] AudioSource BGAudioSource;
    [SerializeField] AudioSource SfxAudioSource;
    Coroutine bgCoroutine;

    [SerializeField] AudioClip AhaClip;
    [SerializeField] AudioClip NotAhaClip;

    private void Awake()
    {
        if (instance == null)
            instance = this;
    }

    public void PlayBGAudio(AudioScriptable clipDetails)
    {
        // Only one background loop may run, so the old coroutine is stopped and the source is
        // silenced before the new loop starts.
        if(bgCoroutine!=null)
        {
            StopCoroutine(bgCoroutine);
            BGAudioSource.Stop();
        }

        bgCoroutine = StartCoroutine(PlayBG(clipDetails));
    }

    IEnumerator PlayBG(AudioScriptable clipDetails)
    {
        while(true)
        {
            // This replays the clip with PlayOneShot rather than the source's loop flag. With
            // AudioDuaration 10, the clip starts at 0, 10, 20 seconds of scaled time and so on,
            // until PlayBGAudio replaces the loop.
            BGAudioSource.PlayOneShot(clipDetails.BgAudioClip);
            yield return new WaitForSeconds(clipDetails.AudioDuaration);
        }
    }

    public void PlaySfxAudio(AudioScriptable clipDetails)
    {
        SfxAudioSource.PlayOneShot(clipDetails.SfxAudioClip);
    }

    public void PlaySfxAudioOneShot(AudioClip clip)
    {
        SfxAudioSource.PlayOneShot(clip);
    }

    public void PlayAhaSound()
    {
        SfxAudioSource.PlayOneShot(AhaClip);
    }

    public void PlayNotAhaSound()
    {
        SfxAudioSource.PlayOneShot(NotAhaClip);
    }
}
