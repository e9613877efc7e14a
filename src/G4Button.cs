using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public abstract class G4Button : MonoBehaviour
{
    public G4Options optionToChangeTo;
    public Image distinctionImage;
    public Canvas canvasToChange;
    public CanvasVariable selectedCanvas;

    private G4Option currentGame4Option;

    void Awake()
    {
        // get current G4Option from ButtonsController scirpt
        currentGame4Option = GetComponentInParent<G4ButtonsController>().currentG4Option;
        // assign actions to buttons onClick() method
        GetComponent<Button>().onClick.AddListener(() => HandleG4OptionChange());
    }

    private void OnEnable()
    {
        // disables distinction, in case it was enabled from previous selection.
        distinctionImage.enabled = false;
    }
    /// <summary>
    /// Writes to the shared G4Option asset, so every reader sees the new option.
    /// </summary>
    private void HandleG4OptionChange()
    {
        // changes current G4Option
        currentGame4Option.value = optionToChangeTo;
        ActivateButtonDistinction();
        // changes current game canvas
        selectedCanvas.Canvas = canvasToChange;
    }
    /// <summary>
    /// Only enables the highlight; other buttons clear theirs when their object is re-enabled.
    /// </summary>
    private void ActivateButtonDistinction()
    {
        // marks button as selected
        distinctionImage.enabled = true;
    }
}
