/*
 * Writes a clip from tones into the shared tone asset, and resets it to the first clip on Awake.
 */
using UnityEngine;

public class ToneSetter : MonoBehaviour
{
    public AudioClipVar tone;
    public SoundCollection tones;

    void Awake()
    {
        tone.Value = tones.audioClips[0];
    }

    public void SetTone(int index)
    {
        tone.Value = tones.audioClips[index];
    }
}
