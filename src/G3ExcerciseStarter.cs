/*
 * Switches from the current canvas to the exercise canvas after delayToStartExcercise whenever
 * StartExcercise is called. When isSettingsCanvas is set, enabling also marks the game looper's
 * next round as a first try.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G3ExcerciseStarter : MonoBehaviour
{
    [SerializeField]
    public Canvas
        excerciseCanvas = default,
        currentCanvas = default;
    [SerializeField]
    public float
        delayToStartExcercise = default;
    [SerializeField]
    public G3GameLooper
        gameLooper = default;
    [SerializeField]
    public bool isSettingsCanvas = default;

    private void OnEnable()
    {
        if (isSettingsCanvas)
        {
            gameLooper.FirstTry = true;
        }
    }

    public void StartExcercise()
    {
        // Stopping any pending switch first means a repeated call restarts the delay instead of
        // queueing a second canvas change.
        StopAllCoroutines();
        StartCoroutine(StartExcerciseWithDelay());
    }

    IEnumerator StartExcerciseWithDelay()
    {
        yield return new WaitForSeconds(delayToStartExcercise);
        excerciseCanvas.gameObject.SetActive(true);
        currentCanvas.gameObject.SetActive(false);
    }
}
