/*
 * Swaps canvases after the praise clip ends. The coroutine waits for praiseAudioSource to start,
 * then waits for it to stop, then waits delayToLoopGame seconds. Waiting for the start first keeps
 * a clip that has not begun yet from counting as finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class Game2Looper : MonoBehaviour
{
    [SerializeField] public Canvas canvasToDeactivate;
    [SerializeField] public Canvas canvasToActivate;
    [SerializeField] public float delayToLoopGame;
    public AudioSource praiseAudioSource;

    public void LoopGame()
    {
        StartCoroutine(ChangeActiveCanvas());
    }
    IEnumerator ChangeActiveCanvas()
    {
        yield return new WaitUntil(()=> praiseAudioSource.isPlaying);
        yield return new WaitUntil(()=> !praiseAudioSource.isPlaying);
        yield return new WaitForSeconds(delayToLoopGame);
        canvasToActivate.gameObject.SetActive(true);
        canvasToDeactivate.gameObject.SetActive(false);
    }
}
