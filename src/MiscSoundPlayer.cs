/*
 * Plays a hover sound for a button. When the pointer enters, a 1.1 second wait starts. The sound
 * plays only if the pointer is still over the button and the SuperListener reports that nobody is
 * playing, both before and after the wait.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(Button))]
public class MiscSoundPlayer : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    [SerializeField]
    private AudioClip miscSound;

    private bool isPointerOnButton;

    void Start()
    {
        // The clip is assigned in Start, replacing any clip set on the AudioSource.
        GetComponent<AudioSource>().clip = miscSound;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        isPointerOnButton = true;

        if (!FindObjectOfType<SuperListener>().IsAnyonePlaying())
        {
            StartCoroutine(PlayMiscSound());
        }
            
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isPointerOnButton = false;
    }

    private IEnumerator PlayMiscSound()
    {
        yield return new WaitForSeconds(1.1f);

        if (isPointerOnButton && !FindObjectOfType<SuperListener>().IsAnyonePlaying())
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
