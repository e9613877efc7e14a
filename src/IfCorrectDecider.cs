/*
 * Judges each white-square press against the image that was just announced. ImagesNamesTeller's
 * image-changed event arms a one-press flag and sets the pending comment. An armed press compares
 * the two indexes and then updates ifCorrect, the counter, the square sprite and Bambik's state.
 * It also stores a praise command, which DecideAboutComment returns to ImagesNamesTeller.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[RequireComponent(typeof(ImagesNamesTeller))]
public class IfCorrectDecider : MonoBehaviour
{
    public UnityEvent correctAnswerEvent;
    public UnityEvent correctAnswersGoalReached;
    
    [SerializeField] public IntVariable currentlyActiveIndex;
    [SerializeField] public IntVariable chosenImageIndex;
    [SerializeField] public BoolVariable ifCorrect;
    [SerializeField] public IntVariable correctAnswers;
    [SerializeField] public Button whiteSquareButton;
    [SerializeField] public SquareColorChanger squareColorChanger;
    [SerializeField] public BambikCurrentState bambikCurrentState;

    private PraisePlayerCommands praisePlayerCommand;
    private SoundOrPraiseDecider soundOrPraiseDecider = new SoundOrPraiseDecider();
    private bool newImage;
    
    
    private void Awake()
    {
        whiteSquareButton.onClick.AddListener(() =>
        {
            ChceckIfCorrect();
        });
        
        GetComponent<ImagesNamesTeller>().currentlyActiveImageChanged.AddListener(() =>
        {
            ActiveImageChangedHandler();
        });
    }

    public PraisePlayerCommands DecideAboutComment()
    {
        return praisePlayerCommand;
    }
    
    private void OnEnable()
    {
        correctAnswers.value = 0;
    }

    /// <summary>
    /// Each announced image replaces the pending command: ListenCarefully for the chosen image, and
    /// None with an idle Bambik for any other image, until a press overrides it.
    /// </summary>
    private void ActiveImageChangedHandler()
    {
        newImage = true;
        if (currentlyActiveIndex.value == chosenImageIndex.value)
        {
            praisePlayerCommand = PraisePlayerCommands.ListenCarefully;
        }
        else
        {
            //Nothing happens, Bambik doesn't comment
            praisePlayerCommand = PraisePlayerCommands.None;
            bambikCurrentState.bambikState = BambikStates.Idle;
        }
    }

    private void ChceckIfCorrect()
    {
        // newImage allows one judged press per announced image. Later presses do nothing until the
        // next image-changed event.
        if (newImage)
        {
            if (currentlyActiveIndex.value == chosenImageIndex.value)
            {
                ifCorrect.value = true;
                correctAnswers.value = correctAnswers.value + 1;
                correctAnswerEvent.Invoke(); // event na zmiane obrazka
                praisePlayerCommand = soundOrPraiseDecider.ChoosePositivePraise();
                bambikCurrentState.bambikState = BambikStates.GoodAnswer;
                // The counter is compared with exactly 5, so only the fifth correct press raises
                // the goal event. That press replaces the short praise just chosen with
                // LongPraise. OnEnable resets the counter to 0.
                if (correctAnswers.value == 5)
                {
                    // Sygnalizuje ze trzeba przelaczac na Canvas 2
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
            // ChangeSprite reads ifCorrect, so ifCorrect must be set above before this call.
            squareColorChanger.ChangeSprite();
            
            newImage = false;
        }
    }
}
