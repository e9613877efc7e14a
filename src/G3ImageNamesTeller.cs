/*
 * Speaks the names of the images to remember, one after another, and then shows the next button.
 * On enable it waits, on a first try, for the command audio to start and finish, pauses, and reads
 * the whole list. StartTellingNames replays the list on demand, unless commands are playing or a
 * distraction has begun. Each name waits for its clip to end plus timeBetweenNames, and
 * defaultAudioClip stands in for a missing clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G3ImageNamesTeller : MonoBehaviour
{
    [SerializeField] public G3GameLooper gameLooper = default;
    [SerializeField]
    public ImageAndSoundCollection
        collectionOfCorrect = default;
    [SerializeField]
    public AudioClip
        defaultAudioClip = default;
    [SerializeField]
    public G3NextButtonHandler
        nextButton = default;
    [SerializeField]
    public AudioSource
        commandsAudioSource = default,
        imageNamesAudioSource = default;
    [SerializeField]
    public float
        timeAfterCommandEndToStart = default,
        timeBetweenNames = default;
    /// <summary>
    /// Set by SetDistractionStarted and cleared on enable. While true, StartTellingNames does
    /// nothing.
    /// </summary>
    bool
        duringDistraction;

    private void OnEnable()
    {
        duringDistraction = false;
        nextButton.HideButton();
        // Stops any reading still running from before, so two sequences never play over each
        // other.
        StopAllCoroutines();
        StartCoroutine(TellNamesOnStart());
    }

    public void StartTellingNames()
    {
        if (!commandsAudioSource.isPlaying && !duringDistraction)
        {
            // Restarting here cancels a reading already in progress, so the list starts again from
            // its first name.
            StopAllCoroutines();
            StartCoroutine(TellNames());
        }
    }

    public void SetDistractionStarted()
    {
        duringDistraction = true;
    }

    IEnumerator TellNamesOnStart()
    {
        if (gameLooper.FirstTry)
        {
            // Waiting for the audio to start and then to stop keeps the names from beginning
            // before the command has actually played.
            yield return new WaitUntil(() => commandsAudioSource.isPlaying);
            yield return new WaitUntil(() => !commandsAudioSource.isPlaying);
        }
        yield return new WaitForSeconds(timeAfterCommandEndToStart);
        

        foreach (ImageAndSound item in collectionOfCorrect.images)
        {
            imageNamesAudioSource.clip = item.audioClip;
            if (imageNamesAudioSource.clip == null)
            {
                imageNamesAudioSource.clip = defaultAudioClip;
            }
            imageNamesAudioSource.Play();
            yield return new WaitUntil(() => !imageNamesAudioSource.isPlaying);
            yield return new WaitForSeconds(timeBetweenNames);
        }
        nextButton.ShowButton();
    }

    IEnumerator TellNames()
    {
        // A short pause, then any command audio is waited out before the button is hidden and the
        // replay begins.
        yield return new WaitForSeconds(0.2f);
        yield return new WaitUntil(() => !commandsAudioSource.isPlaying);
        // The button stays hidden while names are playing and reappears only after the full list
        // has been read.
        nextButton.HideButton();
        foreach (ImageAndSound item in collectionOfCorrect.images)
        {
            imageNamesAudioSource.clip = item.audioClip;
            if (imageNamesAudioSource.clip == null)
            {
                imageNamesAudioSource.clip = defaultAudioClip;
            }
            imageNamesAudioSource.Play();
            yield return new WaitUntil(() => !imageNamesAudioSource.isPlaying);
            yield return new WaitForSeconds(timeBetweenNames);
        }
        nextButton.ShowButton();
    }
}
