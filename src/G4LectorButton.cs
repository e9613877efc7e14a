/*
 * Plays the lector sound only while the sounds presentation controller is not running its
 * coroutine.
 */
using UnityEngine;

public class G4LectorButton : LectorButton
{
    public SoundsPresentationAudioController audioController;

    protected override void PlaySound()
    {
        // sounds can be played sequentialy
        if (!audioController.DuringCoroutine)
        {
            audioSource.Play();
        }
    }
}
