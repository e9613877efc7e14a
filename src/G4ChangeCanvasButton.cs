/*
 * On click, shows the two-element canvas when the shared game type is two-element sequences and
 * the three-element canvas for any other value, then hides the nearest Canvas above this button.
 */
using UnityEngine;
using UnityEngine.UI;

public class G4ChangeCanvasButton : MonoBehaviour
{
    public G4Option gameType;
    public Canvas twoElementsCanvas;
    public Canvas threeElementsCanvas;

    private Canvas canvasToActivate;
    private Canvas canvasToDeactivate;

    void Awake()
    {
        // assigns action to gameObject button component
        GetComponent<Button>().onClick.AddListener(() => ChangeCanvas());
        // Looked up once in Awake; this is the canvas hidden on every click.
        canvasToDeactivate = GetComponentInParent<Canvas>();
    }

    protected virtual void ChangeCanvas()
    {
        // activates appropriate canvas depending in game type
        if (gameType.value == G4Options.twoElementSequences)
        {
            canvasToActivate = twoElementsCanvas;
        }
        else
        {
            canvasToActivate = threeElementsCanvas;
        }
        canvasToActivate.gameObject.SetActive(true);
        canvasToDeactivate.gameObject.SetActive(false);
    }
}
