/*
 * Loads the sprite named at a list index from Resources, trying folders in order. It returns null
 * for an out-of-range index or when no folder has the sprite.
 */
using System.IO;
using UnityEngine;

[CreateAssetMenu(menuName = "ImagesNamesList")]
public class ImagesNamesList : NamesListBase
{
	public Sprite LoadSpriteAtIndex(int index)
	{
        if (isIndexOutOfList(index)) return null;
        foreach (string name in folderNames)
        {
            Sprite sprite = Resources.Load<Sprite>(Path.Combine(name, list[index]));
            if (sprite != null) return sprite;
        }
        return null;
	}
}
