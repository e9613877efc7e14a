/*
 * Swaps one canvas for another once audioSource has stayed silent for timeToChangeCanvasAfter
 * seconds. Update adds frame time while the source is quiet and resets the count whenever it
 * plays, and OnEnable restarts the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasChanger : MonoBehaviour
{
    [SerializeField] public AudioSource audioSource;
    [SerializeField] public Canvas canvasToDisable;
    [SerializeField] public Canvas canvasToEnable;
    [SerializeField] public float timeToChangeCanvasAfter = 2;

    private bool isPlaying;
    private float timeWithoutPlaying;

    private void OnEnable()
    {
        timeWithoutPlaying = 0;
    }

    private void Update()
    {
        if (audioSource.isPlaying)
        {
            timeWithoutPlaying = 0;
        }
        else
        {
            timeWithoutPlaying += Time.deltaTime;
        }
        // With the default of 2, the swap runs after two unbroken seconds of silence, and it
        // repeats every frame after that while this component stays enabled.
        if (timeWithoutPlaying >= timeToChangeCanvasAfter)
        {
            ChangeCanvas();
        }
    }
    private void ChangeCanvas()
    {
        canvasToEnable.gameObject.SetActive(true);
        canvasToDisable.gameObject.SetActive(false);
    }
}
