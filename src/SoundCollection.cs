/*
 * Asset holding an array of audio clips.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Collections/SoundCollection")]
public class SoundCollection : ScriptableObject
{
	public AudioClip[] audioClips;
}
