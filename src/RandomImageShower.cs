/*
 * On each enable, reloads the file names, picks one index at random into the shared chosenIndex,
 * and shows that entry's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class RandomImageShower : MonoBehaviour
{
    [SerializeField]
    public ImageAndSoundNamesList
        imageAndSoundNamesList = default;
    [SerializeField]
    public IntVariable
        chosenIndex = default;

    private void OnEnable()
    {
        imageAndSoundNamesList.LoadAllFileNamesFromFolder();
        ChooseRandomImageFromCollection();
        GetComponent<Image>().sprite = imageAndSoundNamesList.LoadImageAndSoundAtIndex(chosenIndex.value).sprite;
        GetComponent<Image>().enabled = true;
    }

    void ChooseRandomImageFromCollection()
    {
        // The int overload excludes the upper bound, so with 8 names the index ranges from 0 to 7.
        chosenIndex.value = Random.Range(0, imageAndSoundNamesList.list.Count);
    }
}
