/*
 * Base for name lists filled from ImageAndSound assets in Resources folders, with a range check
 * for subclasses that load by index.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public abstract class NamesListBase : ScriptableObject
{
    public List<string> list;
    public string[] folderNames;

    public void LoadAllFileNamesFromFolder()
    {
		// Fills the list only when it is null or empty, keeping the names of assets that have an
		// audio clip, in folder order.
		if (list == null || list.Count == 0)
		{
            list = new List<string>();
            folderNames.ToList().ForEach(name => list.AddRange(Resources.LoadAll<ImageAndSound>(name).Where(s => s.audioClip != null).Select(s => s.name)));
        }
    }

    protected bool isIndexOutOfList(int index) { return index >= list.Count || index < 0; }
}
