/*
 * Drives one question round each time it is enabled. It locks the image buttons, waits for the
 * command audio on a first try, then unlocks them until the sibling decider reports a checked
 * answer. It plays the decider's chosen praise and either moves to the next try or, after
 * maxAnswersCount rounds, plays a final praise and restarts the game. answersCount is not reset on
 * enable, so it keeps counting across tries until the game ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(G3IfCorrectDecider))]
public class G3GameMonitor : MonoBehaviour
{
    /// <summary>
    /// Rounds per game. The check runs against the count after it is incremented, so the tenth
    /// round takes the game-ending branch.
    /// </summary>
    int
        maxAnswersCount = 10;
    [SerializeField]
    public G3GameLooper
        gameLooper = default;
    [SerializeField]
    public ImageCollection
        displayedImages = default;
    [SerializeField]
    float
        timeBeforePraise = default,
        timeBeforeLoopingGame = default;
    [SerializeField]
    public AudioSource
        commandsAudioSource;
    [SerializeField]
    public PraisesController
        praisesController;
    bool
        answerChecked;
    [SerializeField]
    int
        answersCount;
    float
        timeBeforeEndPraise;

    private void Awake()
    {
        GetComponent<G3IfCorrectDecider>().onAnswerChecked.AddListener(() => SetAnswerChecked());
    }

    private void SetAnswerChecked()
    {
        answerChecked = true;
    }

    private void OnEnable()
    {
        // Cleared before the coroutine starts, so a check left over from an earlier round cannot
        // skip the wait below.
        answerChecked = false;
        StartCoroutine(ControlGame());
    }

    IEnumerator ControlGame()
    {
        yield return new WaitForSeconds(0.1f);
        EnableAllImagesButtons(false);
        if (gameLooper.FirstTry)
        {
            // Both waits are needed: the first for the command audio to start, the second for it
            // to finish. Waiting only for it to stop would pass at once if playback has not begun
            // yet.
            yield return new WaitUntil(() => commandsAudioSource.isPlaying);
            yield return new WaitUntil(() => !commandsAudioSource.isPlaying);
        }
        // Set false here, so later rounds skip the command wait until RestartGame sets FirstTry
        // again.
        gameLooper.FirstTry = false;
        EnableAllImagesButtons(true);

        yield return new WaitUntil(() => answerChecked);
        // Buttons are locked again before the praise so that no further selection can be made
        // during feedback.
        EnableAllImagesButtons(false);

        yield return new WaitForSeconds(timeBeforePraise);

        // The decider is fetched through its interface. G3IfCorrectDecider, which is required on
        // this object, implements it.
        praisesController.PlayPraise(GetComponent<Ig4IfCorrectDecider>().PraisePlayerCommand);
        yield return new WaitForSeconds(praisesController.CurrentAudioLength);

        yield return new WaitForSeconds(timeBeforeLoopingGame);

        answersCount++;

        // Example: with answersCount at 9 before this line runs, it becomes 10, the check fails,
        // and the final praise and restart follow.
        if (answersCount < maxAnswersCount)
        {
            gameLooper.NextTry();
        }
        else
        {
            GetComponent<Ig4IfCorrectDecider>().HandleAnswerGoalReached();

            yield return new WaitForSeconds(timeBeforeEndPraise);
            praisesController.PlayPraise(GetComponent<Ig4IfCorrectDecider>().PraisePlayerCommand);
            yield return new WaitForSeconds(praisesController.CurrentAudioLength);

            yield return new WaitForSeconds(timeBeforeLoopingGame);

            answersCount = 0;
            gameLooper.RestartGame();
        }
    }

    public void EnableAllImagesButtons(bool status)
    {
        foreach (var item in displayedImages.images)
        {
            // Only the Button component is disabled, so the images stay visible but ignore clicks.
            item.GetComponent<Button>().enabled = status;
        }
    }
}
