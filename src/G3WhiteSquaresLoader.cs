using System.IO;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class G3WhiteSquaresLoader : MonoBehaviour
{
    public G3GameOptions gameOptions;
    public string folderName;

    /// <summary>
    /// Runs on every enable, so the sprite follows the object count as it was when the canvas
    /// opened.
    /// </summary>
    void OnEnable()
    {
        // chooses folder depending on number of objects to memorize that was set
        string assetPath = Path.Combine(folderName, gameOptions.NumberOfObjects.ToString());
        // The resource path is the folder name plus the count, for example "Squares/4" for four
        // objects.
        GetComponent<Image>().sprite = Resources.Load<Sprite>(assetPath);
        GetComponent<Image>().enabled = true;
    }
}
