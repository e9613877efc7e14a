/*
 * Runs a listening exercise loop. After the command clip and a pause, it repeatedly has the
 * subclass pick a two-sound sequence, plays it, and waits for SetAnswerGiven. The
 * Ig4IfCorrectDecider then judges the answer, and the loop waits while the matching praise plays.
 * After maxAnswersCount answers it reports the goal, shows the restart button and plays a final
 * praise. Enabling the object resets the count and restarts the loop.
 */
using System.Collections;
using UnityEngine;

public abstract class SoundsPlayer : MonoBehaviour
{
    public AudioClipVar lowSound;
    public AudioClipVar highSound;
    public AudioSource soundsAudioSource;
    public AudioSource commandsAudioSource;
    public AudioSource praiseAudioSource;
    public FloatVariable timeBetweenSoundsInSequence;
    public FloatVariable timeAfterAnswer;
    public float timeAfterCommandToStartSounds;
    public G4GameLooper gameLooper;
    private PraisesController praisesController;
    protected int answersCount;
    protected int maxAnswersCount = 10; //default value
    protected AudioClip[] soundClips;
    protected bool answerGiven;
    public TwoElementsSequenceVariable currentTwoElementsSequenceVariable;
    public float timeBeforeEndPraise;

    protected abstract void RandomizeSequenceType();

    void Awake()
    {
        soundClips = new AudioClip[3];
        // Looks up the PraisesController on the praise source's object, so that object must carry
        // one.
        praisesController = praiseAudioSource.gameObject.transform.GetComponent<PraisesController>();
    }

    private void OnEnable()
    {
        answersCount = 0;
        // Stopping first keeps re-enabling from running two loops at once.
        StopAllCoroutines();
        StartCoroutine(HandlePlayingSounds());
    }

    protected virtual IEnumerator HandlePlayingSounds()
    {

        // Waits for the command clip's length plus the extra delay before the first sequence.
        yield return new WaitForSeconds(commandsAudioSource.clip.length + timeAfterCommandToStartSounds);
        //while not reached max answers
        while (answersCount < maxAnswersCount)
        {
            yield return new WaitForSeconds(timeAfterAnswer.value);
            RandomizeSequenceType();
            yield return playSequence();

            // Cleared after the sequence finishes, so an answer given while it played is not
            // counted.
            answerGiven = false;
            yield return new WaitUntil(() => answerGiven);
            answersCount++;
            GetComponent<Ig4IfCorrectDecider>().HandleAnswer();
            praisesController.PlayPraise(GetComponent<Ig4IfCorrectDecider>().PraisePlayerCommand);
            // PlayPraise has just set CurrentAudioLength, so this waits for that clip; with
            // command None, the previous length is reused.
            yield return new WaitForSeconds(praisesController.CurrentAudioLength);
            AfterAnswerPraised();

        }

        GetComponent<Ig4IfCorrectDecider>().HandleAnswerGoalReached();
        gameLooper.ShowRestartExcerciseButton();
        yield return new WaitForSeconds(timeBeforeEndPraise);
        praisesController.PlayPraise(GetComponent<Ig4IfCorrectDecider>().PraisePlayerCommand);
        yield return new WaitForSeconds(praisesController.CurrentAudioLength);
    }

    public void PlaySoundsAfterSettingsChange()
    {
        StartCoroutine(PlaySoundsAfterSettingsChangeCor());
    }

    private IEnumerator PlaySoundsAfterSettingsChangeCor()
    {
        // Does nothing if the command clip is already playing.
        if (!commandsAudioSource.isPlaying)
        {
            yield return new WaitForSeconds(0.5f);
            commandsAudioSource.Play();
            yield return new WaitUntil(() => !commandsAudioSource.isPlaying);
            yield return new WaitForSeconds(0.5f);
            // Started as a separate coroutine, so it runs alongside any HandlePlayingSounds loop
            // already running.
            StartCoroutine(playSequence());
        }
    }

    protected virtual void AfterAnswerPraised()
    {

    }
    
    public void SetAnswerGiven()
    {
        answerGiven = true;
    }
    
    protected virtual IEnumerator playSequence()
    {
        LoadSounds();
        PlaySound(0);

        // The second sound starts timeBetweenSoundsInSequence seconds after the first, regardless
        // of the first clip's length.
        yield return new WaitForSeconds(timeBetweenSoundsInSequence.value);
        PlaySound(1);
    }
    
    protected void PlaySound(int soundsNumber)
    {
        soundsAudioSource.clip = soundClips[soundsNumber];
        soundsAudioSource.Play();
    }
    
    public void ReplaySequence()
    {
		// Replays only when none of the three sources is playing, so it cannot overlap a sound, a
		// command or a praise.
		if(!soundsAudioSource.isPlaying && !commandsAudioSource.isPlaying && !praiseAudioSource.isPlaying){
			StartCoroutine(playSequence());
		}
    }

    protected void LoadSounds()
    {
        // Any other value leaves the previously loaded clips in place.
        switch (currentTwoElementsSequenceVariable.value)
        {
            case G4TwoElementsSequences.HIGH_HIGH:
                soundClips[0] = highSound.Value;
                soundClips[1] = highSound.Value;
                break;
                
            case G4TwoElementsSequences.HIGH_LOW:
                soundClips[0] = highSound.Value;
                soundClips[1] = lowSound.Value;
                break;
                
            case G4TwoElementsSequences.LOW_HIGH:
                soundClips[0] = lowSound.Value;
                soundClips[1] = highSound.Value;
                break;
                
            case G4TwoElementsSequences.LOW_LOW:
                soundClips[0] = lowSound.Value;
                soundClips[1] = lowSound.Value;
                break;
        }
    }
}
