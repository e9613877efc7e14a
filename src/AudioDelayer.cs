/*
 * Each time the object is enabled, this unmutes the attached AudioSource and plays it after
 * delayInSec seconds.
 */
using UnityEngine;


// Set audio to wait a few seconds
public class AudioDelayer : MonoBehaviour 
{
    public float delayInSec = 1f;
    protected AudioSource audioSource;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    protected virtual void OnEnable()
    {
        StartCoroutine(DelayPlay());
        audioSource.mute = false;
    }

    /// <summary>
    /// The wait runs as a coroutine, so OnEnable returns at once and Play fires once per enable.
    /// </summary>
    protected System.Collections.IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(delayInSec);
        audioSource.Play();
    }
}
