/*
 * Asset pairing a sprite with an audio clip.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ImageAndSound")]
public class ImageAndSound : ScriptableObject
{
	public Sprite sprite;
	public AudioClip audioClip;
}
