/*
 * Sets Bambik to Speaking when this object's AudioSource plays while the state is neither Idle nor
 * Speaking. After one clip length has passed, it calls SpeakingEnded on a BambikController found
 * under the parent.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BambikSpeakingController : MonoBehaviour
{

    public BambikCurrentState bambikCurrentState;
    private BambikController bambikController;

    void Awake()
    {
        bambikController = transform.parent.GetComponentInChildren<BambikController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Excluding Speaking means only one end-of-speech coroutine starts per utterance.
        if (GetComponent<AudioSource>().isPlaying && bambikCurrentState.bambikState != BambikStates.Idle
            && bambikCurrentState.bambikState != BambikStates.Speaking)
        {
            bambikCurrentState.bambikState = BambikStates.Speaking;
            StartCoroutine(SpeakingEndedAfterDelay());
        }
    }

    IEnumerator SpeakingEndedAfterDelay()
    {
        yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
        bambikController.SpeakingEnded();
    }
}
