/*
 * Sets the word count and marks option slot 0, but refuses when the object count is already set
 * and this count is not smaller than it.
 */
using UnityEngine;
public class G3NumberOfWordsButton : G3OptionButton
{
    public int
        numberOfWordsToSet = default;

    protected override void SetOption()
    {
        if (!optionsSet[1] || (optionsSet[1] && numberOfWordsToSet < gameOptions.NumberOfObjects))
        {
            optionsSet[0] = true;
            gameOptions.NumberOfWordsToRemember = numberOfWordsToSet;
            ButtonDistinction();
        }
    }
}
