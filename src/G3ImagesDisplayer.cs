/*
 * Spawns one image per picture to display when enabled, and destroys them when disabled. After a
 * short delay each image is copied from the template and placed at a position from the layout for
 * the current object count. It is then recorded in a shared ImageCollection that other components
 * iterate over to read selections and toggle buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class G3ImagesDisplayer : MonoBehaviour
{
    [SerializeField]
    public CollectionOfVectorArrays
        collectionOfImagesPositions = default;
    [SerializeField]
    public G3GameOptions
        gameOptions = default;
    [SerializeField]
    public ImageAndSoundCollection
        imagesToDisplay = default;
    [SerializeField]
    public RectTransform
        canvasRectTransform = default;
    [SerializeField]
    public Image
        templateImage = default;
    [SerializeField]
    public float
        alphaLowLevel = default;
    [SerializeField]
    public ImageCollection
        imagesCollection = default;

    private void OnEnable()
    {
        // The array is sized by NumberOfObjects while the loop fills imagesToDisplay.images.Count
        // entries, so the two counts must match.
        imagesCollection.images = new Image[gameOptions.NumberOfObjects];
        StartCoroutine(SpawnImages());
    }

    private void OnDisable()
    {
        foreach (Image image in imagesCollection.images)
        {
            // Destroys each spawned image's whole GameObject, not just its Image component.
            Destroy(image.gameObject);
        }
    }

    IEnumerator SpawnImages()
    {
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < imagesToDisplay.images.Count; i++)
        {
            imagesCollection.images[i] = SpawnImage(i);
            imagesCollection.images[i].sprite = imagesToDisplay.images[i].sprite;
            imagesCollection.images[i].enabled = true;
        }
    }

    Image SpawnImage(int index)
    {
        // Layouts are indexed by object count minus 2, so four objects use layout 2. The index
        // picks the slot within that layout.
        return Instantiate(templateImage,
            collectionOfImagesPositions.collection[gameOptions.NumberOfObjects - 2].ConvertedTreePositionVector(index, canvasRectTransform, 95),
            Quaternion.identity,
            this.gameObject.transform);
    }
}
