/*
 * Shared answer handling for the G4 exercises. HandleAnswer asks the subclass to judge the answer,
 * counts correct ones, fires onAnswerChecked and, after a configured delay, sets the Bambik state
 * back to Idle. HandleAnswerGoalReached turns the tally into a long praise or a wrong-answer
 * commentary, and the tally resets on each enable.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public abstract class G4IfCorrectDeciderBase : MonoBehaviour
{
    public BambikCurrentState bambikCurrentState;
    public UnityEvent onAnswerChecked;
    public FloatVariable timeToBackToBambikIdle;
    [SerializeField]
    private int correctAnswersCount;
    private bool correctAnswer;

    protected PraisePlayerCommands praisePlayerCommand;
    protected abstract void CheckIfCorrect();

    private void OnEnable()
    {
        correctAnswersCount = 0;
    }

    // properties to expose values to child class
    public bool CorrectAnswer
    {
        get { return correctAnswer; }
        set { correctAnswer = value; }
    }
    public PraisePlayerCommands PraisePlayerCommand
    {
        get { return praisePlayerCommand; }
    }
    public void HandleAnswer()
    {
        // Must run first: it sets correctAnswer and praisePlayerCommand, which the count and the
        // listeners then read.
        CheckIfCorrect();
        if (correctAnswer)
        {
            // increments score. After specified number of correct answers, LongPraise event will be dispatched.
            correctAnswersCount += 1;
        }
        // behaviour when answer is given
        onAnswerChecked.Invoke();
        StartCoroutine(BackToBambikIdleAfterDelay());
    }
    public void HandleAnswerGoalReached()
    {
        // Seven or more correct answers since the last enable earn the long praise; six, for
        // example, gives the wrong-answer commentary.
        if(correctAnswersCount >= 7)
        {
            praisePlayerCommand = PraisePlayerCommands.LongPraise;
        } else
        {
            praisePlayerCommand = PraisePlayerCommands.WrongAnswerCommentary;
        }
    }
    protected SoundOrPraiseDecider soundOrPraiseDecider = new SoundOrPraiseDecider();

    protected IEnumerator BackToBambikIdleAfterDelay()
    {
        yield return new WaitForSeconds(timeToBackToBambikIdle.value);
        bambikCurrentState.bambikState = BambikStates.Idle;
    }
}
