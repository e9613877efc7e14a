using UnityEngine;

public class AudioFader : MonoBehaviour
{
    AudioSource audioSource;
    float timeToWaitToStartFading;
    float timeLeft;
    bool fadingActivated;
    private float currentAudioSourceVolume;

    // Update is called once per frame
    void Update()
    {
        if (fadingActivated)
        {
            timeLeft += Time.deltaTime;
            if (timeLeft >= timeToWaitToStartFading && audioSource.isPlaying)
            {
                audioSource.volume = currentAudioSourceVolume - currentAudioSourceVolume * ((timeLeft - timeToWaitToStartFading) / (audioSource.clip.length - timeToWaitToStartFading));
            }
            if (!audioSource.isPlaying)
            {
                fadingActivated = false;
                timeLeft = 0;
            }
        }   
    }

    public void FadeClip(float percentOfClip, AudioSource audioSource)
    {
        this.audioSource = audioSource;
        currentAudioSourceVolume = audioSource.volume;
        timeToWaitToStartFading = audioSource.clip.length*(1 - percentOfClip);
        fadingActivated = true;
    }
}
