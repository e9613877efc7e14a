using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class ImageChoser : MonoBehaviour
{

    private ImageAndSoundNamesList imagesAndSoundsNames;
    public AudioSource imageNameAudioSource;
    public IntVariable chosenImageIndex;

    //reference to image componenet of this gameobject
    private Image image;

    public ImageAndSoundNamesList ImagesAndSoundsNames { set => imagesAndSoundsNames = value; }

    private void Awake()
    {
        image = GetComponent<Image>();
    }

    private void OnEnable()
    {
        StartCoroutine(LoadFileNames());
        // Hidden through alpha alone, keeping the RGB tint, until DisplayImage runs.
        SetTransparentImage(true);
        image.sprite = null;

    }

    //load all the file names once the list has been assigned
    private IEnumerator LoadFileNames()
    {
        // Waits until the ImagesAndSoundsNames setter has assigned the list; disabling the object
        // stops this coroutine, and it restarts on the next enable.
        yield return new WaitUntil(() => imagesAndSoundsNames != null);
        imagesAndSoundsNames.LoadAllFileNamesFromFolder();
    }

    //chooses random image form the list and gets the name to find the right image in the folder
    public void DisplayImage()
    {
        ChooseRandomImage();

        image.sprite = imagesAndSoundsNames.LoadImageAndSoundAtIndex(chosenImageIndex.value).sprite;
        SetTransparentImage(false);
        imageNameAudioSource.clip = imagesAndSoundsNames.LoadImageAndSoundAtIndex(chosenImageIndex.value).audioClip;
        imageNameAudioSource.Play();

    }

    private void ChooseRandomImage()
    {
        // Integer Random.Range excludes the upper bound, so the index runs from 0 to Count minus
        // one; an empty list yields 0.
        chosenImageIndex.value = Random.Range(0, imagesAndSoundsNames.list.Count);
    }

    private void SetTransparentImage(bool ifTransparent)
    {
        // Color is a struct, so the changed copy must be assigned back.
        Color imageColor = image.color;
        if (ifTransparent)
        {
            imageColor.a = 0;
        }
        else
        {
            imageColor.a = 1;
        }
        image.color = imageColor;
    }
}
