/*
 * Draws a fresh round of pictures on each enable. It picks NumberOfObjects distinct names at
 * random and loads their image-and-sound assets into the display collection. It then picks
 * NumberOfWordsToRemember distinct positions in that collection as the correct set. Both draws
 * retry random picks until enough distinct values have been collected.
 */
using System.Collections.Generic;
using UnityEngine;

public class G3ImagesLottery : MonoBehaviour
{
    [SerializeField] public G3GameOptions currentGameOptions = default;
    [SerializeField] public ImageAndSoundNamesList namesOfImages = default;
    [SerializeField] public ImageAndSoundCollection collectionToDisplay = default;
    [SerializeField] public ImageAndSoundCollection collectionOfCorrect = default;
    List<string> nameOfImagesToDisplay = new List<string>();

    void Awake()
    {
        // File names are loaded once in Awake. Every later enable draws from that same list.
        namesOfImages.LoadAllFileNamesFromFolder();
    }

    public void OnEnable()
    {
        nameOfImagesToDisplay.Clear();
        // Both collections are cleared first so that no items from the previous round remain.
        collectionOfCorrect.images.Clear();
        collectionToDisplay.images.Clear();
        ChooseImages();
        LoadImages();
        ChooseCorrectImages();
    }

    private void LoadImages()
    {
        foreach (string item in nameOfImagesToDisplay)
        {
            collectionToDisplay.images.Add(namesOfImages.LoadImageAndSoundWithName(item));
        }
    }

    private void ChooseCorrectImages()
    {
        List<int>
            chosenIndex = new List<int>();
        // Needs NumberOfWordsToRemember to be no greater than NumberOfObjects, since only that
        // many distinct indexes exist.
        do
        {
            // The int overload excludes the upper bound, so with five objects the indexes run from
            // 0 to 4.
            int
                randomIndex = Random.Range(0, currentGameOptions.NumberOfObjects);
            if (!chosenIndex.Contains(randomIndex))
            {
                chosenIndex.Add(randomIndex);

            }
        } while (chosenIndex.Count < currentGameOptions.NumberOfWordsToRemember);

        foreach (int item in chosenIndex)
        {
            // The correct items are the same entries held in the display collection, not
            // separately loaded ones.
            collectionOfCorrect.images.Add(collectionToDisplay.images[item]);
        }
    }

    private void ChooseImages()
    {
        // Needs at least NumberOfObjects distinct names in the list for this loop to finish.
        do
        {
            int randomIndex = Random.Range(0, namesOfImages.list.Count);
            if (!nameOfImagesToDisplay.Contains(namesOfImages.list[randomIndex]))
            {
                nameOfImagesToDisplay.Add(namesOfImages.list[randomIndex]);
            }
        } while (nameOfImagesToDisplay.Count < currentGameOptions.NumberOfObjects);
    }
}
