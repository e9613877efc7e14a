/*
 * Starts or stops this object's AudioSource whenever a scene loads, depending on whether the
 * scene's name is in scenesToPlayIn. A source already playing in a listed scene continues without
 * restarting.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
public class PlayOnlyInScenes : MonoBehaviour
{
    public List<string> scenesToPlayIn;

    void Awake()
    {
        // Subscribed in Awake, so scene loads that happen before this object exists are not seen.
        SceneManager.sceneLoaded += DecideIfPlayingOrNot;
    }

    private void DecideIfPlayingOrNot(Scene loadedScene, LoadSceneMode sceneMode)
    {
        if (CheckIfInCorrectScene(loadedScene) && !GetComponent<AudioSource>().isPlaying)
        {
            StartPlaying();
        }
        else if(!CheckIfInCorrectScene(loadedScene) && GetComponent<AudioSource>().isPlaying)
        {
            StopPlaying();
        }
    }

    private void StartPlaying()
    {
        GetComponent<AudioSource>().Play();
    }

    private void StopPlaying()
    {
        GetComponent<AudioSource>().Stop();
    }

    private bool CheckIfInCorrectScene(Scene sceneToCheck)
    {
        // List.Contains compares names by exact string equality.
        if (!scenesToPlayIn.Contains(sceneToCheck.name))
        {
            return false;
        }

        return true;
    }
}
