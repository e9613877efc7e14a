/*
 * Loads the scene named in sceneName when the Button is clicked; LoadScene's default single mode
 * replaces the current scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Button))]
public class PreviousSceneButton : MonoBehaviour
{
    public string sceneName;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => LoadScene());
    }

    private void LoadScene()
    {
        SceneManager.LoadScene(sceneName);
    }


}
