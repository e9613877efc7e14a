/*
 * Asset holding an array of UI Image references.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu(menuName = "Collections/Image collections")]
public class ImageCollection : ScriptableObject
{
	public Image[] images;
}
