/*
 * Loads ImageAndSound assets from Resources by name, trying each folder in folderNames in order
 * and returning the first hit, or null if no folder has one.
 */
using System.IO;
using UnityEngine;

[CreateAssetMenu(menuName = "Game3/ImageAndSound Names List")]
public class ImageAndSoundNamesList : NamesListBase
{
    public ImageAndSound LoadImageAndSoundAtIndex(int index)
    {
        // An index outside list gives null before any load is tried.
        if (isIndexOutOfList(index)) return null;
        foreach (string name in folderNames)
        {
            ImageAndSound imageAndSound = Resources.Load<ImageAndSound>(Path.Combine(name, list[index]));
            if (imageAndSound != null) return imageAndSound;
        }
        return null;
    }

    /// <summary>
    /// Uses the same folder search by a given name, without consulting list.
    /// </summary>
    public ImageAndSound LoadImageAndSoundWithName(string fileName)
    {
        foreach (string name in folderNames)
        {
            ImageAndSound imageAndSound = Resources.Load<ImageAndSound>(Path.Combine(name, fileName));
            if (imageAndSound != null) return imageAndSound;
        }
        return null;
    }
}
