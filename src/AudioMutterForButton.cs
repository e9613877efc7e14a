/*
 * Mutes every listed AudioSource when the Button on the same object is clicked; nothing here
 * unmutes them.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class AudioMutterForButton : MonoBehaviour
{
    public AudioSource[] audioSourcesToMute;
    
    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => MuteAudioSources());
    }

    private void MuteAudioSources()
    {
        foreach (var audioSource in audioSourcesToMute)
        {
            audioSource.mute = true;
        }
    }
}
