/*
 * Drives the Animator from the state held in bambikCurrentState, which other code can change. Each
 * Update compares it to last frame's value. On a change it clears every parameter and sets the one
 * for the new state. Otherwise, when not speaking, it picks a random idle variant and waits
 * DelayBetweenIdleAnimations before picking again. SpeakingEnded returns to Idle.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class BambikController : MonoBehaviour
{
    public BambikCurrentState bambikCurrentState;
    public float DelayBetweenIdleAnimations = 3f;

    private Animator animator;
    private BambikStates previousBambikState;

    /// <summary>
    /// True while an idle variant is showing and its delay coroutine has not finished, which stops
    /// a new one from being picked.
    /// </summary>
    private bool inIdle;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        bambikCurrentState.bambikState = BambikStates.Idle;
        ChangeBambikAnimation();
    }

    // Update is called once per frame
    void Update()
    {
        if (bambikCurrentState.bambikState != previousBambikState)
        {
            inIdle = false;
            ResetAllAnimatorProperties();
            ChangeBambikAnimation();
        }
        else if (!animator.GetBool("isSpeaking") && !inIdle)
        {
            // This is set before IdleHandler so later frames don't start a second delay coroutine.
            inIdle = true;
            IdleHandler();
        }
        previousBambikState = bambikCurrentState.bambikState;
    }

    public void SpeakingEnded()
    {
        animator.SetBool("isSpeaking", false);
        bambikCurrentState.bambikState = BambikStates.Idle;
    }

    private void ResetAllAnimatorProperties()
    {
        animator.SetInteger("Idle", 0);
        animator.SetInteger("Happiness", 0);
        animator.SetInteger("Sadness", 0);
        animator.SetBool("isSpeaking", false);
    }

    private void IdleHandler()
    {
        // The integer Random.Range excludes its maximum, so Idle is 1 to 6.
        animator.SetInteger("Idle", Random.Range(1, 7));
        StartCoroutine(DelayForIdle());
    }

    private IEnumerator DelayForIdle()
    {
        yield return new WaitForSeconds(DelayBetweenIdleAnimations);
        inIdle = false;
    }


    private void ChangeBambikAnimation()
    {
        switch (bambikCurrentState.bambikState)
        {
            case BambikStates.GoodAnswer:
                animator.SetInteger("Happiness", 1);
                break;
            case BambikStates.Win:
                animator.SetInteger("Happiness", 2);
                break;
            case BambikStates.BadAnswer:
                // The upper bound 3 is excluded, so Sadness is 1 or 2.
                animator.SetInteger("Sadness", Random.Range(1, 3));
                break;
            case BambikStates.Speaking:
                animator.SetBool("isSpeaking", true);
                break;
            default:
                break;
        }
    }

}
