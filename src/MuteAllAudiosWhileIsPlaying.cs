/*
 * On click, mutes every AudioSource under the parent except the chosen one, then unmutes them
 * after the chosen source's clip length.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
[RequireComponent(typeof(AudioSource))]
public class MuteAllAudiosWhileIsPlaying : MonoBehaviour
{

    private AudioSource[] allAudioSources;
    public AudioSource audioSourceNotToMute;

    void Awake()
    {
        allAudioSources = transform.parent.GetComponentsInChildren<AudioSource>();
        GetComponent<Button>().onClick.AddListener(() => MuteAllAudioSources());
    }

    private void MuteAllAudioSources()
    {
        foreach (var audioSource in allAudioSources)
        {
            if(audioSource != audioSourceNotToMute)
                audioSource.mute = true;
        }

        // Stopping the previous wait makes repeated clicks restart the timer, so unmuting happens
        // one clip length after the last click.
        StopAllCoroutines();
        StartCoroutine(UnMuteAfterEndOfSound());
    }

    private IEnumerator UnMuteAfterEndOfSound()
    {
        // This waits only for the clip's length, not for the source to actually stop.
        yield return new WaitForSeconds(audioSourceNotToMute.clip.length);
        foreach (var audioSource in allAudioSources)
        {
            if(audioSource != audioSourceNotToMute)
                audioSource.mute = false;
        }
    }

}
