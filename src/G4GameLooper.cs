using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class G4GameLooper : MonoBehaviour
{
    public Canvas currentExcerciseCavnas;

    private void Awake()
    {
        // assigns action to buttons component
        GetComponent<Button>().onClick.AddListener(() => RestartExcercise());
    }

    /// <summary>
    /// The restart button's image stays hidden until ShowRestartExcerciseButton is called.
    /// </summary>
    private void OnEnable()
    {
        // disables restart button, in case it was enabled previously
        GetComponent<Image>().enabled = false;
    }

    public void ShowRestartExcerciseButton()
    {
        GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// Turning the canvas off and on runs OnDisable and OnEnable on its children, which resets the
    /// exercise, including the score.
    /// </summary>
    private void RestartExcercise()
    {
        // disables and then programmly enables current excursion canvas.
        currentExcerciseCavnas.gameObject.SetActive(false);
        currentExcerciseCavnas.gameObject.SetActive(true);
    }
}
