using System.Collections;
using UnityEngine;

public class G4ThreeElementsSoundsPlayer: SoundsPlayer
{
    [HideInInspector]
    public G4SoundsTypes[] soundsTypeOrder;
    public TreesManager treesManager;

    
    void Start()
    {
        // Allocated in Start, so RandomizeSequenceType must not run before Start.
        soundsTypeOrder = new G4SoundsTypes[3];
    }

    protected override IEnumerator playSequence()
    {
        PlaySound(0);
        yield return new WaitForSeconds(timeBetweenSoundsInSequence.value);
        PlaySound(1);
        yield return new WaitForSeconds(timeBetweenSoundsInSequence.value);
        PlaySound(2);
    }

    // schizophrenic way to completely destory and restore trees. We are only moving trees between frames, so
    // when trees of first frame are replaced in second by user, we are still able to restore them in first frame.
    protected override void AfterAnswerPraised()
    {
        treesManager.DestroyNewTrees();
    }
    protected override void RandomizeSequenceType()
    {
        for (int i = 0; i < 3; i++)
        {
            // Random.Range with ints excludes the upper bound, so it returns 0 or 1.
            int random = Random.Range(0, 2);
            if(random == 0)
            {
                soundsTypeOrder[i] = G4SoundsTypes.HIGH;
                soundClips[i] = highSound.Value;
            } else
            {
                soundsTypeOrder[i] = G4SoundsTypes.LOW;
                soundClips[i] = lowSound.Value;
            }
        }
        // It would be boring to play 3 same subsequently (in user testing)
        if (soundsTypeOrder[0] == soundsTypeOrder[1] && soundsTypeOrder[0] == soundsTypeOrder[2])
        {
            RandomizeSequenceType();
        }
    }

    public void ReplaySounds()
    {
        treesManager.DestroyNewTrees();
        StartCoroutine(ReplaySoundsAfterLector());
    }
    public void ReplaySoundsWithoutWait()
    {
        treesManager.DestroyNewTrees();
        StartCoroutine(ReplaySoundsWithoutLector());
    }

    IEnumerator ReplaySoundsWithoutLector()
    {
        // The replay is skipped entirely if any of the three audio sources is playing.
        if (!soundsAudioSource.isPlaying && !commandsAudioSource.isPlaying && !praiseAudioSource.isPlaying)
        {
            yield return new WaitForSeconds(1f);
            yield return playSequence();
        }
    }

    IEnumerator ReplaySoundsAfterLector()
    {
        // Waits for the lector to start and then finish before the one-second pause and the
        // sequence.
        yield return new WaitUntil(() => commandsAudioSource.isPlaying);
        yield return new WaitUntil(() => !commandsAudioSource.isPlaying);
        yield return new WaitForSeconds(1f);
        yield return playSequence();
    }
}
