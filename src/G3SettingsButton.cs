/*
 * Clicking the attached button activates the settings canvas, then deactivates the Canvas found on
 * this button's parent, so the two menus swap places.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class G3SettingsButton : MonoBehaviour
{
    public Canvas settingsCanvas;

    void Awake()
    {
        // assigns action to gameObjects Button component
        GetComponent<Button>().onClick.AddListener(() => OpenSettings());
    }
    private void OpenSettings()
    {
        settingsCanvas.gameObject.SetActive(true);
        gameObject.transform.parent.GetComponent<Canvas>().gameObject.SetActive(false);
    }
}
