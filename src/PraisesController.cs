/*
 * Plays praise, commentary and answer-feedback clips on this object's AudioSource according to a
 * PraisePlayerCommands value. Praise and commentary pick a random clip from the matching
 * PraiseCollection array at volume 1. The two answer sounds use their own volumes and are handed
 * to the AudioFader to fade over their second half. Each play records the clip's length, which
 * callers read through CurrentAudioLength to wait until it ends.
 */
using System;

using UnityEngine;
using Random = UnityEngine.Random;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(AudioFader))]
public class PraisesController : MonoBehaviour
{
    
    private const int defaultVolume = 1;
    public PraiseCollection praiseCollection;
    private float currentAudioLength;

    public float CurrentAudioLength {
        get { return currentAudioLength; }
    }
    
    public void PlayPraise(PraisePlayerCommands praisePlayerCommands)
    {
        // None plays nothing and leaves CurrentAudioLength at the previous clip's length.
        switch (praisePlayerCommands)
        {
            case PraisePlayerCommands.ShortPraise:
                PlayRandomShortPraise();
                break;
            case PraisePlayerCommands.LongPraise:
                PlayRandomLongPraise();
                break;
            case PraisePlayerCommands.WrongAnswerCommentary:
                PlayRandomWrongAnswerCommentary();
                break;
            case PraisePlayerCommands.ListenCarefully:
                PlayListenCarefulllysound();
                break;
            case PraisePlayerCommands.CorrectAnswerSound:
                PlayCorrectAnswerSound();
                break;
            case PraisePlayerCommands.WrongAnswerSound:
                PlayWrongAnswerSound();
                break;
            case PraisePlayerCommands.None:
                break;
        }
    }

    private void SetClipAndPlay(AudioClip audioClip, float volume)
    {
        GetComponent<AudioSource>().volume = volume;
        GetComponent<AudioSource>().clip = audioClip;
        // The length is stored so callers can time their waits on the clip just started.
        currentAudioLength = audioClip.length;
        GetComponent<AudioSource>().Play();
    }

    private void PlayCorrectAnswerSound()
    {
        SetClipAndPlay(praiseCollection.correctAnswerSound, praiseCollection.correctAnswerSoundVolume);
        // FadeClip must follow SetClipAndPlay, because it reads the clip and volume just set; with
        // 0.5, a 2 s clip fades from 1 s on.
        GetComponent<AudioFader>().FadeClip(0.5f, GetComponent<AudioSource>());
    }
    
    private void PlayWrongAnswerSound()
    {
        SetClipAndPlay(praiseCollection.wrongAnswerSound, praiseCollection.wrongAnswerSoundVolume);
        GetComponent<AudioFader>().FadeClip(0.5f, GetComponent<AudioSource>());
    }

    private void PlayRandomShortPraise()
    {
        // Random.Range with int arguments excludes the maximum, so a five-clip array gives indices
        // 0 to 4.
        int randomShortPraiseSoundIndex = Random.Range(0, praiseCollection.shortPraises.Length);
        SetClipAndPlay(praiseCollection.shortPraises[randomShortPraiseSoundIndex], defaultVolume);
    }
    
    private void PlayRandomLongPraise()
    {
        int randomLongPraiseSoundIndex = Random.Range(0, praiseCollection.longPraises.Length);
        SetClipAndPlay(praiseCollection.longPraises[randomLongPraiseSoundIndex], defaultVolume);
    }
    
    private void PlayRandomWrongAnswerCommentary()
    {
        int randomWrongAnswerCommentaryIndex = Random.Range(0, praiseCollection.wrongAnswersCommentary.Length);
        SetClipAndPlay(praiseCollection.wrongAnswersCommentary[randomWrongAnswerCommentaryIndex], defaultVolume);
    }
    
    private void PlayListenCarefulllysound()
    {
        SetClipAndPlay(praiseCollection.listenCarefully, defaultVolume);
    }
}
