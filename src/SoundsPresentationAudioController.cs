using System.Collections;
using UnityEngine;
using UnityEngine.Events;

// Controller for the audio in the presentations.
// for presentations that are played two times with low frequency sound followed by high frequency sound

[RequireComponent(typeof(AudioSource))]
public class SoundsPresentationAudioController : MonoBehaviour
{
    // variables
    public AudioClip lowSound;
    public AudioClip highSound;
    public AudioClip lowSoundCommentary;
    public AudioClip highSoundCommentary;
    public AudioClipVar lowSoundVar;
    public AudioClipVar highSoundVar;
    public UnityEvent lowSoundPlayed;
    public UnityEvent highSoundPlayed;
    public UnityEvent coroutineStarted;
    public bool DuringCoroutine => duringCoroutine;
    public float onStartDelay = 0f;
    public float delayBetweenSounds;

    // local variables
    private AudioSource audioSource;
    private bool duringCoroutine = false; // flag to indicate whether a coroutine is active

    // methods
    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void OnEnable()
    {
        HandleSoundPlay();
    }

    private void OnDisable()
    {
        StopAllCoroutines();
        // Stopping the coroutines skips the reset at the end of HandlePlay, so the flag is cleared
        // here or no run could start after the component is enabled again.
        duringCoroutine = false;
    }

    public void HandleSoundPlay()
    {
        // called from events where we don't have to wait for a coroutine to end
        // to start a new coroutine
        if (!duringCoroutine)
        {
            // The flag is set before starting, so calls made during a run are ignored.
            duringCoroutine = true; // flag that a coroutine is active
            StartCoroutine(HandlePlay());
        }
    }

    IEnumerator HandlePlay()
    {
        coroutineStarted.Invoke();
        yield return new WaitForSeconds(onStartDelay);

        // play low frequency custom commentary sound
        yield return PlaySound(lowSoundCommentary, 1f);
        // This fires when the commentary and its pause have ended, just before the low tone plays.
        lowSoundPlayed.Invoke();

        // play low frequency sound
        yield return PlaySound(lowSoundVar.Value, delayBetweenSounds);

        // play high frequency custom commentary sound
        yield return PlaySound(highSoundCommentary, 1f);
        highSoundPlayed.Invoke();

        // play high frequency sound
        yield return PlaySound(highSoundVar.Value, 1f);
        duringCoroutine = false; // indicate the end of a coroutine
    }

    IEnumerator PlaySound(AudioClip soundToPlay, float delayAfterPlaying)
    {
        audioSource.clip = soundToPlay;
        audioSource.Play();
        // The wait covers the clip length plus the pause after it, so a 2.5 s clip with 1f waits
        // 3.5 s.
        yield return new WaitForSeconds(audioSource.clip.length + delayAfterPlaying);
    }
}
