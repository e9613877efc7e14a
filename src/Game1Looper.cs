/*
 * Moves to the next canvas after a round is won. IfCorrectDecider's goal event sets a flag and
 * ImagesNamesTeller's end-of-praise event checks it. When the flag is set, a coroutine waits
 * delayToLoopAfterLongPraise seconds and then swaps the canvases. OnEnable clears the flag for
 * each new round.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(IfCorrectDecider))]
[RequireComponent(typeof(ImagesNamesTeller))]
public class Game1Looper : MonoBehaviour
{
    [SerializeField] public Canvas gameCanvasToDeactivate;
    [SerializeField] public Canvas gameCanvasToActivate;
    [SerializeField] public float delayToLoopAfterLongPraise = 3;
    
    private bool correctAnswerGoalReached;
    public AudioSource praiseAudioSource;

    private void Awake()
    {
        GetComponent<IfCorrectDecider>().correctAnswersGoalReached.AddListener(() => { UpdateCorrectAnswerGoalReached(); });
        GetComponent<ImagesNamesTeller>().EndOfTellingPraise.AddListener(()=> {LoopGame(); });
    }

    private void OnEnable()
    {
        correctAnswerGoalReached = false;
    }

    private void UpdateCorrectAnswerGoalReached()
    {
        correctAnswerGoalReached = true;
    }

    private void LoopGame()
    {
        // Praise that ends before the goal is reached is ignored, so only the praise after the
        // fifth correct answer loops the game.
        if (correctAnswerGoalReached == true)
        {
            StartCoroutine(LoopGameAfterDelay());
        }
    }

    IEnumerator LoopGameAfterDelay()
    {
        yield return new WaitForSeconds(delayToLoopAfterLongPraise);
        gameCanvasToActivate.gameObject.SetActive(true);
        gameCanvasToDeactivate.gameObject.SetActive(false);
    }
}
