/*
 * Judges single-image answers when the white square is clicked, by comparing the currently shown
 * image index with the chosen index, and picks the feedback to play. A correct answer raises the
 * shared correct count. The fifth correct answer also raises the goal event with a long praise and
 * the win state. A wrong answer picks negative feedback. SoundOrPraiseDecider returns a plain
 * sound on most calls and spoken feedback on every third.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public enum PraisePlayerCommands
{
    None,
    CorrectAnswerSound,
    WrongAnswerSound,
    LongPraise,
    ShortPraise,
    WrongAnswerCommentary,
    ListenCarefully
}
[RequireComponent(typeof(ImagesDisplayer))]
public class IfCorrectDeciderG2 : MonoBehaviour
{
    #region Variables
    [SerializeField] public UnityEvent correctAnswerEvent = default;
    [SerializeField] public UnityEvent correctAnswersGoalReached = default;
    SoundOrPraiseDecider soundOrPraiseDecider = new SoundOrPraiseDecider();

    [SerializeField]
    public IntVariable currentlyActiveIndex , chosenImageIndex, correctAnswers;
    [SerializeField]
    public BoolVariable ifCorrect;
    [SerializeField]
    public Button
        whiteSquareButton = default;
    [SerializeField]
    public SquareColorChangerG2 squareColorChanger = default;
    [SerializeField]
    public BambikCurrentState bambikCurrentState = default;
    PraisePlayerCommands praisePlayerCommand;
    /// <summary>
    /// Allows only one judgement per shown image. It is set when an image appears and cleared once
    /// a click has been judged.
    /// </summary>
    bool newImage;
    #endregion

    void Awake()
    {
        whiteSquareButton.onClick.AddListener(() => ChceckIfCorrect());
    }
    public PraisePlayerCommands DecideAboutComment()
    {
        return praisePlayerCommand;
    }
    private void OnEnable()
    {
        // The correct-answer count restarts from zero on every enable.
        correctAnswers.value = 0;
    }
    public void ActiveImageChangedHandler()
    {
        newImage = true;

        if (currentlyActiveIndex.value == chosenImageIndex.value)
        {
            // Both branches reset the command to None, so an image left without a click is
            // followed by no feedback.
            praisePlayerCommand = PraisePlayerCommands.None;
        }
        else
        {
            praisePlayerCommand = PraisePlayerCommands.None;
            bambikCurrentState.bambikState = BambikStates.Idle;
        }
    }

    private void ChceckIfCorrect()
    {
        // A second click on the same image is ignored until ActiveImageChangedHandler runs again.
        if (newImage == true)
        {
            if (currentlyActiveIndex.value == chosenImageIndex.value)
            {
                ifCorrect.value = true;
                correctAnswers.value++;
                correctAnswerEvent.Invoke();
                praisePlayerCommand = soundOrPraiseDecider.ChoosePositivePraise();
                bambikCurrentState.bambikState = BambikStates.GoodAnswer;
                // Exact equality with 5. Reaching the goal replaces the praise chosen above with
                // LongPraise.
                if (correctAnswers.value == 5)
                {
                    correctAnswersGoalReached.Invoke();
                    praisePlayerCommand = PraisePlayerCommands.LongPraise;
                    bambikCurrentState.bambikState = BambikStates.Win;
                }
            }
            else
            {
                ifCorrect.value = false;
                praisePlayerCommand = soundOrPraiseDecider.ChooseNegativePraise();
                bambikCurrentState.bambikState = BambikStates.BadAnswer;
            }
            // The square's sprite changes after right and wrong answers alike.
            squareColorChanger.ChangeSprite();
            newImage = false;
        }
    }
}
public class SoundOrPraiseDecider : MonoBehaviour
{
    /// <summary>
    /// Shared by positive and negative calls and reset on every third call. Example: correct,
    /// wrong, correct yields CorrectAnswerSound, WrongAnswerSound, ShortPraise, and the counter
    /// returns to 0.
    /// </summary>
    int answersCounter;

    public PraisePlayerCommands ChoosePositivePraise()
    {
        answersCounter++;
        if (answersCounter < 3)
        {
            return PraisePlayerCommands.CorrectAnswerSound;
        }
        else
        {
            answersCounter = 0;
            return PraisePlayerCommands.ShortPraise;
        }
    }

    public PraisePlayerCommands ChooseNegativePraise()
    {
        answersCounter++;
        if (answersCounter < 3)
        {
            return PraisePlayerCommands.WrongAnswerSound;
        }
        else
        {
            answersCounter = 0;
            return PraisePlayerCommands.WrongAnswerCommentary;
        }
    }
}
