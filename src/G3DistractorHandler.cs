/*
 * Runs a timed distraction before the exercise. After delayToStartDistraction it plays either a
 * cycle of digit pictures and sounds or a single melody, chosen by the game options, until
 * TimeOfDistractor has passed. It then asks the sibling G3ExcerciseStarter to start the exercise.
 * Time only accumulates once a coroutine sets distractorStarted, so the starting delay does not
 * count toward the distraction time. Enabling resets the clock, and disabling hides the distractor
 * image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

[RequireComponent(typeof(G3ExcerciseStarter))]
public class G3DistractorHandler : MonoBehaviour
{
    [SerializeField]
    public G3GameOptions
        gameOptions = default;
    [SerializeField]
    public Image
        distractorImage = default;
    [SerializeField]
    public AudioSource
        distractorAudioSource = default;
    [SerializeField]
    public string
        folderName = default,
        melodyFileName = default;
    [SerializeField]
    public AudioClip
        defaultAudioClip = default;
    bool
        distractorStarted;
    /// <summary>
    /// Seconds elapsed since the distraction began. Update advances it only while distractorStarted
    /// is true.
    /// </summary>
    float
        timePassed;
    [Tooltip("Time to start distraction.")]
    public float delayToStartDistraction;
    [Tooltip("Time between digit samples.")]
    public float delayBetweenDigits;

    private void Update()
    {
        if (distractorStarted)
        {
            timePassed += Time.deltaTime;
        }
    }

    private void OnEnable()
    {
        distractorStarted = false;
        timePassed = 0;
    }

    private void OnDisable()
    {
        distractorImage.enabled = false;
    }

    public void StartDistraction()
    {
        // Any distractor type other than digits falls through to the melody.
        if (gameOptions.DistractorType == G3DistractorTypes.digits)
        {
            StartCoroutine(DigitsDistraction());
        }
        else
        {
            StartCoroutine(MelodyDistraction());
        }

    }

    IEnumerator DigitsDistraction()
    {
        yield return new WaitForSeconds(delayToStartDistraction);
        distractorStarted = true;

        int
            digit = 1;
        // Time is checked only after each digit's clip and pause have finished. The phase can
        // therefore run past TimeOfDistractor by up to one clip plus delayBetweenDigits.
        while (timePassed < gameOptions.TimeOfDistractor)
        {
            // Digit assets are looked up by their number inside folderName, for example folderName
            // combined with "3".
            string
                adress = Path.Combine(folderName, digit.ToString());
            // If a digit's asset has no sprite, the previously shown sprite stays on screen.
            if (Resources.Load<ImageAndSound>(adress).sprite != null)
            {
                distractorImage.sprite = Resources.Load<ImageAndSound>(adress).sprite;
                distractorImage.enabled = true;
            }
            // When the asset has no clip, defaultAudioClip is used so that every digit still makes
            // a sound.
            distractorAudioSource.clip = Resources.Load<ImageAndSound>(adress).audioClip;
            if (distractorAudioSource.clip == null)
            {
                distractorAudioSource.clip = defaultAudioClip;
            }
            distractorAudioSource.Play();

            // Cycles 1 to 9, so the digit after 9 is 1 again.
            if (digit < 9)
            {
                digit++;
            }
            else
            {
                digit = 1;
            }

            // Waits for the clip to end before the pause, so digit sounds never overlap.
            yield return new WaitUntil(() => !distractorAudioSource.isPlaying);
            yield return new WaitForSeconds(delayBetweenDigits);
        }

        StartExcercise();

    }

    IEnumerator MelodyDistraction()
    {
        yield return new WaitForSeconds(delayToStartDistraction);
        distractorStarted = true;
        string
                adress = Path.Combine(folderName, melodyFileName);
        distractorImage.sprite = Resources.Load<ImageAndSound>(adress).sprite;
        distractorImage.enabled = true;
        distractorAudioSource.clip = Resources.Load<ImageAndSound>(adress).audioClip;
        distractorAudioSource.Play();
        // The melody plays until the elapsed time exceeds TimeOfDistractor and is then cut off.
        yield return new WaitUntil(() => timePassed > gameOptions.TimeOfDistractor);
        distractorAudioSource.Stop();
        StartExcercise();
    }

    private void StartExcercise()
    {
        GetComponent<G3ExcerciseStarter>().StartExcercise();
    }
}
