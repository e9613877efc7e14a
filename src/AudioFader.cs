/*
 * Fades an AudioSource linearly to silence over the last part of its clip. FadeClip records the
 * source, its starting volume and how long to wait before fading. Update then advances a timer
 * each frame, lowers the volume once that wait has passed, and stops fading when the source stops
 * playing.
 */
using UnityEngine;

public class AudioFader : MonoBehaviour
{
    AudioSource audioSource;
    float timeToWaitToStartFading;
    float timePassed;
    bool fadingActivated;
    private float currentAudioSourceVolume;

    // Update is called once per frame
    void Update()
    {
        if (fadingActivated)
        {
            timePassed += Time.deltaTime;
            if (timePassed >= timeToWaitToStartFading && audioSource.isPlaying)
            {
                // Volume falls linearly from the recorded volume to zero at the clip's end; with a
                // 4 s clip, a 2 s wait and volume 1, at 3 s it is 1 - 1*(1/2) = 0.5.
                audioSource.volume = currentAudioSourceVolume - currentAudioSourceVolume * ((timePassed - timeToWaitToStartFading) / (audioSource.clip.length - timeToWaitToStartFading));
            }
            if (!audioSource.isPlaying)
            {
                fadingActivated = false;
                // FadeClip does not clear the timer, so it is reset here for the next fade.
                timePassed = 0;
            }
        }   
    }

    public void FadeClip(float percentOfClip, AudioSource audioSource)
    {
        this.audioSource = audioSource;
        currentAudioSourceVolume = audioSource.volume;
        // Example: a 4 s clip with percentOfClip 0.5 waits 4*(1-0.5) = 2 s before fading starts.
        timeToWaitToStartFading = audioSource.clip.length*(1 - percentOfClip);
        fadingActivated = true;
    }
}
