/*
 * Sets the object count and marks option slot 1, but refuses when the word count is already set
 * and this count is not greater than it.
 */
using UnityEngine;

public class G3NumberOfObjectsButton : G3OptionButton
{
    public int
        numberOfObjectToSet = default;

    protected override void SetOption()
    {
        if (!optionsSet[0] || (optionsSet[0] && numberOfObjectToSet > gameOptions.NumberOfWordsToRemember))
        {
            optionsSet[1] = true;
            gameOptions.NumberOfObjects = numberOfObjectToSet;
            ButtonDistinction();
        }
    }
}
