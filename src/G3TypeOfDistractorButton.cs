/*
 * Option button storing its distractor type in the game options and flagging option slot 3.
 */
using UnityEngine;

public class G3TypeOfDistractorButton : G3OptionButton
{
    public G3DistractorTypes distractorTypeToSet;

    protected override void SetOption()
    {
        optionsSet[3] = true;
        gameOptions.DistractorType = distractorTypeToSet;
        ButtonDistinction();
    }
}
