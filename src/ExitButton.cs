/*
 * Clicking the Button shows an exit panel, and disabling this object hides it again. ExitApp quits
 * the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitButton : MonoBehaviour
{
    public GameObject exitPulpit;
    
    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => ShowExitPulpit());
    }

    private void OnDisable()
    {
        HideExitPulpit();
    }

    private void ShowExitPulpit()
    {
        exitPulpit.gameObject.SetActive(true);
    }

    public void HideExitPulpit()
    {
        exitPulpit.gameObject.SetActive(false);
    }

    public void ExitApp()
    {
        // Application.Quit has no effect while running inside the Unity editor.
        Application.Quit();
    }

}
