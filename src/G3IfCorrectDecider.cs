/*
 * Judges a multi-image selection in which a selected image is one at full alpha. When a listened
 * game event fires and at least NumberOfWordsToRemember images are selected, it passes the answer
 * to the base HandleAnswer. The answer counts as correct only if every selected sprite appears
 * among the correct collection's sprites. The result sets the character state, the praise command
 * and CorrectAnswer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(GameEventListener))]
public class G3IfCorrectDecider : G4IfCorrectDeciderBase, Ig4IfCorrectDecider
{
    [SerializeField]
    public ImageAndSoundCollection
        correctImagesCollection = default;
    [SerializeField]
    public G3GameOptions
        gameOptions = default;
    [SerializeField]
    public ImageCollection
        displayedImages = default;
    /// <summary>
    /// Sprites of the images to remember, rebuilt from correctImagesCollection so that membership
    /// can be tested directly.
    /// </summary>
    List<Sprite>
        correctImagesSprites = new List<Sprite>();

    private void Awake()
    {
        GetComponent<GameEventListener>().Response.AddListener(() => CheckAnswers());
    }

    private void OnEnable()
    {
        // Rebuilt on every enable so that it reflects the collection's current contents rather
        // than an earlier round's.
        correctImagesSprites.Clear();
        foreach (ImageAndSound item in correctImagesCollection.images)
        {
            correctImagesSprites.Add(item.sprite);
        }
    }

    void CheckAnswers()
    {
        int
            chosenCount = 0;
        foreach (Image image in displayedImages.images)
        {
            if (image.color.a == 1)
            {
                chosenCount++;
            }
        }

        // Example: with three words to remember and two images selected, it returns and waits for
        // more clicks. Three or more selections proceed.
        if (chosenCount < gameOptions.NumberOfWordsToRemember)
        {
            return;
        }
        else
        {
            HandleAnswer();
        }
    }

    protected override void CheckIfCorrect()
    {
        foreach (Image image in displayedImages.images)
        {
            if (image.color.a == 1)
            {
                // The first selected image whose sprite is not in the list makes the answer wrong.
                // Unselected images are never inspected.
                if (!correctImagesSprites.Contains(image.sprite))
                {
                    bambikCurrentState.bambikState = BambikStates.BadAnswer;
                    praisePlayerCommand = soundOrPraiseDecider.ChooseNegativePraise();
                    CorrectAnswer = false;
                    return;
                }
            }
        }
        bambikCurrentState.bambikState = BambikStates.GoodAnswer;
        praisePlayerCommand = soundOrPraiseDecider.ChoosePositivePraise();
        CorrectAnswer = true;
    }
}
