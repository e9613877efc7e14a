/*
 * Plays the assigned AudioSource on click and does nothing when none is set; subclasses can
 * override PlaySound.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class LectorButton : MonoBehaviour
{
    public AudioSource audioSource;

    void Awake() {
        GetComponent<Button>().onClick.AddListener(() => PlaySound());
    }

    protected virtual void PlaySound()
    {
        if (audioSource != null)
            audioSource.Play();
    }

}
