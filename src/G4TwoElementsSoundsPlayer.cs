/*
 * Picks one of the four two-element sequences with equal odds, stores it in the shared
 * current-sequence variable and then loads the matching sounds.
 */
using UnityEngine;
using UnityEngine.Events;

public class G4TwoElementsSoundsPlayer : SoundsPlayer
{
    /// <summary>
    /// Called in start and update methods in SoundsPlayer.cs script.
    /// </summary>
    protected override void RandomizeSequenceType()
    {
        // Random.Range with int arguments excludes the upper bound, so the values run from 0 to 3,
        // one per case.
        int randomNumber = Random.Range(0, 4);
        switch (randomNumber)
        {
            case 0:
                currentTwoElementsSequenceVariable.value = G4TwoElementsSequences.HIGH_HIGH;
                break;
            case 1:
                currentTwoElementsSequenceVariable.value = G4TwoElementsSequences.HIGH_LOW;
                break;
            case 2:
                currentTwoElementsSequenceVariable.value = G4TwoElementsSequences.LOW_HIGH;
                break;
            case 3:
                currentTwoElementsSequenceVariable.value = G4TwoElementsSequences.LOW_LOW;
                break;
        }

        LoadSounds();
    }

}
