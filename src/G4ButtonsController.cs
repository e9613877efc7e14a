/*
 * Coordinates the game-mode buttons under this object. Selecting an option disables all of them,
 * waits a set delay, then opens the exercise canvas for the mode held in the shared current option
 * and closes the current canvas. The buttons are re-enabled whenever this object is enabled again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class G4ButtonsController : MonoBehaviour
{
    public Canvas soundPresentationCanvas;
    public Canvas sameDiffrentCanvas;
    public Canvas currentCanvas;

    public float delayToOpenExcScene;

    public G4Option currentG4Option;

    /// <summary>
    /// Gathered once in Awake from active children, so OnEnable and HandleOptionSelected only touch
    /// buttons present then.
    /// </summary>
    G4Button[] game4OptionButtons;
    void Awake()
    {
        // finds all choosing buttons
        game4OptionButtons = GetComponentsInChildren<G4Button>();
    }

    private void OnEnable()
    {
        // activates buttons, in case they were deactivated after choosing option
        foreach (G4Button button in game4OptionButtons)
        {
            button.GetComponent<Button>().enabled = true;
        }
    }

    public void HandleOptionSelected()
    {
        // after choosing option disables buttons to prevent multiple clicks
        foreach (G4Button button in game4OptionButtons)
        {
            button.GetComponent<Button>().enabled = false;
        }
        StartCoroutine(OpenCanvasAfterDelay());
    }

    IEnumerator OpenCanvasAfterDelay()
    {
        yield return new WaitForSeconds(delayToOpenExcScene);
        // Two- and three-element sequences share the sound presentation canvas; only the
        // same/different mode opens its own canvas.
        switch (currentG4Option.value)
        {
            case G4Options.twoElementSequences: soundPresentationCanvas.gameObject.SetActive(true);
                break;
            case G4Options.threeElementSequences: soundPresentationCanvas.gameObject.SetActive(true);
                break;
            case G4Options.theSameDiffrent: sameDiffrentCanvas.gameObject.SetActive(true);
                break;
        }
        currentCanvas.gameObject.SetActive(false);
    }
}
