/*
 * Builds the image order for a round the same way as the first game's lottery, but it reads the
 * names list from a serialized field and not from a setter. OnEnable clears the shared
 * ListOfIndexes, draws distinct slot positions for the chosen image and fills all imageToShowCount
 * slots. The order is therefore rebuilt each time the object is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using UnityEngine.SceneManagement;

public class Game2ImagesLottery : MonoBehaviour
{
    [SerializeField] public IntVariable chosenImageIndex;

    [SerializeField] public ListOfIndexes indexesInRightOrder;

    [SerializeField] public int imageToShowCount = 25;
    [SerializeField] public int timesShowChosenImage = 5;

    [SerializeField] public ImageAndSoundNamesList
        imageAndSoundNameList; // ImageAndSoundNamesList.list.Count - w pętlach zastępujemy imagesCollectionSize

    private List<int> indexesForChosenImage;
    private int imagesCollectionSize;

    private void Awake()
    {
        indexesForChosenImage = new List<int>();
    }

    private void OnEnable()
    {
        indexesForChosenImage.Clear();
        indexesInRightOrder.IndexesInRightOrder.Clear();
        imagesCollectionSize = imageAndSoundNameList.list.Count;
        RandomizeIndexesForChosenImage();
        FillImagesInOrderList();
    }

    /// <summary>
    /// Losuje 5 indeksów obrazków, które nazwane 
    /// wywołają zmianę szarego obrazka na kolorowy
    /// </summary>
    private void RandomizeIndexesForChosenImage()
    {
        // Draws positions by rejection: a position already taken is drawn again. This keeps the
        // chosen image at exactly timesShowChosenImage distinct slots, which needs that count to
        // be at most imageToShowCount.
        while (indexesForChosenImage.Count < timesShowChosenImage)
        {
            int randomIndex = Random.Range(0, imageToShowCount);
            if (!indexesForChosenImage.Contains(randomIndex))
            {
                indexesForChosenImage.Add(randomIndex);
            }
        }
    }

    private void FillImagesInOrderList()
    {
        for (int i = 0; i < imageToShowCount; i++)
        {
            if (indexesForChosenImage.Contains(i))
                indexesInRightOrder.IndexesInRightOrder.Add(chosenImageIndex.value);
            else
                indexesInRightOrder.IndexesInRightOrder.Add(chooseRandomImageExceptChosen());
        }
    }

    private int chooseRandomImageExceptChosen()
    {
        int randomIndex;
        while (true)
        {
            // Redraws until the index differs from the chosen one, so the collection must hold at
            // least one index besides chosenImageIndex for the loop to finish.
            randomIndex = Random.Range(0, imagesCollectionSize);
            if (randomIndex != chosenImageIndex.value)
                break;
        }

        return randomIndex;
    }
}
