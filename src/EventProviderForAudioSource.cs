/*
 * Raises IsPlayingEvent once each time the AudioSource on this object goes from not playing to
 * playing, comparing against the previous frame.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(AudioSource))]
public class EventProviderForAudioSource : MonoBehaviour
{

    public UnityEvent IsPlayingEvent;
    private bool isPlayingPrevious;

    void Update()
    {
        if (GetComponent<AudioSource>().isPlaying != isPlayingPrevious && GetComponent<AudioSource>().isPlaying)
        {
            IsPlayingEvent.Invoke();
        }
        isPlayingPrevious = GetComponent<AudioSource>().isPlaying;
    }
}
