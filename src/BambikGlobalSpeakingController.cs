/*
 * Watches every AudioSource under this object's parent and reports when speech starts and ends.
 * Each frame it checks whether any unmuted source is playing a clip outside the no-speaking
 * collection. Only when that result changes from the previous frame does it set the state to
 * Speaking or call SpeakingEnded on the BambikController.
 */
using UnityEngine;

public class BambikGlobalSpeakingController : MonoBehaviour
{

    public BambikCurrentState bambikCurrentState;
    private AudioSource[] audioSources;
    private BambikController bambikController;
    public SoundCollection noSpeakingSounds;
    private bool isPlaying;
    private bool isPlayingPrevious;

    void Awake()
    {
        // Sources are collected once in Awake, so sources added under the parent later are not
        // watched.
        audioSources = transform.parent.GetComponentsInChildren<AudioSource>();
        bambikController = GetComponent<BambikController>();
    }

    private void OnEnable()
    {
        // After re-enabling, nothing is reported on the first frame unless a source is already
        // playing.
        isPlaying = false;
        isPlayingPrevious = false;
    }

    // Update is called once per frame
    void Update()
    {

        bool isPlayingSomething = false;
        foreach (var audioSource in audioSources)
        {
            if (audioSource.isPlaying && !audioSource.mute && CheckClips(audioSource)) 
            {
                isPlayingSomething = true;
            }
        }

        isPlaying = isPlayingSomething;

        if (isPlaying != isPlayingPrevious)
        {
            if (isPlaying)
            {
                bambikCurrentState.bambikState = BambikStates.Speaking;
            } else
            {
                bambikController.SpeakingEnded();
            }
            
        }

        isPlayingPrevious = isPlaying;
    }

    /// <summary>
    /// Returns false when the source's clip is one of the no-speaking clips, so such sounds never
    /// count as speech.
    /// </summary>
    private bool CheckClips(AudioSource audioSource)
    {
        foreach (var noSpeakingSound in noSpeakingSounds.audioClips)
        {
            if (audioSource.clip == noSpeakingSound)
            {
                return false;
            }
        }

        return true;
    }


}
