/*
 * Option button that records its distraction time and flags option slot 2 as set.
 */
using UnityEngine;

public class G3TimeOfDistractorButton : G3OptionButton
{
    public int timeOfDistractionToSet;

    protected override void SetOption()
    {
        optionsSet[2] = true;
        gameOptions.TimeOfDistractor = timeOfDistractionToSet;
        ButtonDistinction();
    }
}
