/*
 * Holds the game's round-level state and canvas transitions. It keeps the FirstTry flag that other
 * components read to decide whether to wait for spoken commands. It returns to the first canvas
 * for another try, goes back to settings on restart, and moves from settings to the first canvas
 * after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class G3GameLooper : MonoBehaviour
{
    /// <summary>
    /// True at startup and after RestartGame. G3GameMonitor sets it false once the answer buttons
    /// are unlocked.
    /// </summary>
    bool
        firstTry = true;
    [SerializeField]
    public G3CirclesAdder
        circlesAdder = default;
    [SerializeField]
    public Canvas
        firstCanvas = default,
        secondCanvas = default,
        settingsCanvas = default;
    [SerializeField]
    float
        timeBeforeStartingGame = default;

    public bool FirstTry
    {
        get
        {
            return firstTry;
        }
        set
        {
            firstTry = value;
        }
    }

    public void NextTry()
    {
        firstCanvas.gameObject.SetActive(true);
        secondCanvas.gameObject.SetActive(false);
    }

    public void RestartGame()
    {
        settingsCanvas.gameObject.SetActive(true);
        secondCanvas.gameObject.SetActive(false);
        // Restart clears the circles and sets FirstTry again, so components that check it wait for
        // the command audio once more.
        circlesAdder.DestroyAllCircles();
        firstTry = true;
    }

    public void StartExcercise()
    {
        // Cancels a pending start, so repeated calls restart the timeBeforeStartingGame delay
        // rather than stacking.
        StopAllCoroutines();
        StartCoroutine(StartExcerciseWithDelay());
    }

    IEnumerator StartExcerciseWithDelay()
    {
        yield return new WaitForSeconds(timeBeforeStartingGame);
        firstCanvas.gameObject.SetActive(true);
        settingsCanvas.gameObject.SetActive(false);
    }
}
