/*
 * Runs the single-image exercise loop. After two seconds and any command audio, it shows images
 * one at a time in the order from imageIndexesInOrder, cycling through the list until five correct
 * answers are recorded. Each image stays up until AnswerGiven is set or timeForAnswer runs out.
 * The image and square are then hidden, the praise chosen by the sibling IfCorrectDeciderG2 is
 * played, and a random delay passes before the next image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ImagesDisplayer : MonoBehaviour
{
    public UnityEvent
        EndOfTellingPraise = default,
        CurrentlyActiveImageChanged = default;
    [SerializeField]
    public Image
        imageToDisplayOn = default;
    [SerializeField]
    public Button
        whiteSquareButton = default;
    [SerializeField]
    public ImageAndSoundNamesList
        imageAndSoundNamesList = default;
    [SerializeField]
    public AudioSource
        commandsAudioSource = default;
    [SerializeField]
    public ListOfIndexes
        imageIndexesInOrder = default;
    [SerializeField]
    public IntVariable
        correctAnswers = default,
        currentlyActiveImageIndex = default,
        correctAnswersCount = default;
    [SerializeField]
    public PraisesController
        praisesController = default;
    [SerializeField]
    public float
        timeForAnswer = default,
        minDelay = default,
        maxDelay = default,
        timeBeforeLongPraise = default;
    /// <summary>
    /// Write-only from outside. Another component sets it true when the player answers the current
    /// image.
    /// </summary>
    bool
        answerGiven;
    public bool
        AnswerGiven
    {
        set { answerGiven = value; }
    }
    /// <summary>
    /// Counted down every frame in Update, even between images. It is only read after being reset
    /// for each new image.
    /// </summary>
    float
        timeForAnswerLeft;

    private void OnEnable()
    {
        // Resetting the count lets the loop below run again on each enable.
        correctAnswers.value = 0;
        StartCoroutine(DisplayImages());
    }
    private void OnDisable()
    {
        imageToDisplayOn.enabled = false;
    }
    void Update()
    {
        timeForAnswerLeft -= Time.deltaTime;
    }

    private IEnumerator DisplayImages()
    {
        yield return new WaitForSeconds(2f);
        yield return new WaitUntil(() => !commandsAudioSource.isPlaying);

        int
            localImageIndex = -1;

        // The count is checked only after each image's feedback, so the fifth correct answer ends
        // the loop once its praise and random delay are over.
        while (correctAnswers.value < 5)
        {
            // Advances before loading from -1, so the first picture shown is at position 0; with a
            // list of 3, the order is 0, 1, 2, 0...
            if (localImageIndex < imageIndexesInOrder.IndexesInRightOrder.Count - 1)
            {
                localImageIndex++;
            }
            else
            {
                localImageIndex = 0;
            }

            LoadImage(localImageIndex);
            answerGiven = false;
            timeForAnswerLeft = timeForAnswer;
            // Ends on whichever comes first. With timeForAnswer at 5 and no answer, it ends about
            // five seconds after the image appears.
            yield return new WaitUntil(() => answerGiven || timeForAnswerLeft <= 0f);
            imageToDisplayOn.enabled = false;
            // Hiding the image and disabling the square block further clicks while feedback plays.
            whiteSquareButton.enabled = false;

            // The extra pause comes only before the long praise that marks the goal.
            if (GetComponent<IfCorrectDeciderG2>().DecideAboutComment() == PraisePlayerCommands.LongPraise)
            {
                yield return new WaitForSeconds(timeBeforeLongPraise);
            }

            praisesController.PlayPraise(GetComponent<IfCorrectDeciderG2>().DecideAboutComment());
            // Waits for the praise clip's length so the next image never overlaps it.
            yield return new WaitForSeconds(praisesController.CurrentAudioLength);
            EndOfTellingPraise.Invoke();

            // The float overload of Random.Range can return either bound.
            yield return new WaitForSeconds(Random.Range(minDelay, maxDelay));
        }
    }

    private void LoadImage(int localImageIndex)
    {
        imageToDisplayOn.enabled = true;
        whiteSquareButton.enabled = true;
        // The list holds indexes into imageAndSoundNamesList. The same index is stored in
        // currentlyActiveImageIndex for the answer comparison.
        imageToDisplayOn.sprite = imageAndSoundNamesList.LoadImageAndSoundAtIndex(imageIndexesInOrder.IndexesInRightOrder[localImageIndex]).sprite;
        currentlyActiveImageIndex.value = imageIndexesInOrder.IndexesInRightOrder[localImageIndex];
        // Raised after the index is stored, so listeners read the new value.
        CurrentlyActiveImageChanged.Invoke();
    }
}
