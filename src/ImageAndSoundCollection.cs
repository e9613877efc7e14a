/*
 * Asset holding a list of ImageAndSound assets.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Collections/ImageAndSoundCollection")]
public class ImageAndSoundCollection : ScriptableObject
{
	public List<ImageAndSound> images;
}
