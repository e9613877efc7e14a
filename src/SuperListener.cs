/*
 * Stays alive across scene loads and reports whether any AudioSource is playing a clip that is not
 * in clipsToIgnore.
 */
using System.Collections.Generic;
using UnityEngine;

public class SuperListener : MonoBehaviour
{
	private AudioSource[] allAudioSources;
	[SerializeField] private List<AudioClip> clipsToIgnore;

	private void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public bool IsAnyonePlaying()
	{
		// Sources are searched again on every call, so newly created ones are included.
		allAudioSources = FindObjectsOfType<AudioSource>();

		foreach (AudioSource s in allAudioSources)
		{
			if (s.isPlaying && !clipsToIgnore.Contains(s.clip))
			{
				return true;
			}
		}

		return false;
	}
}
