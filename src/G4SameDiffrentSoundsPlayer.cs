/*
 * Builds a two-sound sequence from randomly chosen low or high clips and records whether the pair
 * matches. Playback sounds the first clip, waits the configured gap, then sounds the second.
 */
using System.Collections;
using UnityEngine;

public class G4SameDiffrentSoundsPlayer : SoundsPlayer
{
    public SameDiffrentSequenceVariable currentSequenceType;
    protected override void RandomizeSequenceType()
    {
        soundClips[0] = RandomizeSound();
        soundClips[1] = RandomizeSound();
        // Decided from the clips themselves: each pick is low or high with equal odds, so SAME
        // results roughly half the time.
        if(soundClips[0] == soundClips[1])
        {
            currentSequenceType.value = G4SameDiffrentSequences.SAME;
        } else
        {
            currentSequenceType.value = G4SameDiffrentSequences.DIFFRENT;
        }
    }

    protected override IEnumerator playSequence()
    {
        PlaySound(0);
        yield return new WaitForSeconds(timeBetweenSoundsInSequence.value);
        PlaySound(1);
    }

    private AudioClip RandomizeSound()
    {
        int randomNumber = Random.Range(0, 2);
        if (randomNumber == 0)
        {
            return lowSound.Value;
        }
        else
        {
            return highSound.Value;
        }
    }

}
