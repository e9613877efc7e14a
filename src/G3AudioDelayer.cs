/*
 * Plays the delayed audio and unmutes the source on enable, but only when the game looper reports
 * a first try.
 */
using UnityEngine;

public class G3AudioDelayer : AudioDelayer
{
    [SerializeField] public G3GameLooper gameLooper = default;

    protected override void OnEnable()
    {
        if (gameLooper.FirstTry)
        {
            StartCoroutine(DelayPlay());
            audioSource.mute = false;
        }
    }
}
