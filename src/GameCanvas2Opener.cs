/*
 * Six seconds after OpenGameCanvas2 is called, activates gameCanvas2 and deactivates the nearest
 * Canvas found on this object or its parents.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameCanvas2Opener : MonoBehaviour
{
    public Canvas gameCanvas2;

    public void OpenGameCanvas2()
    {
        StartCoroutine(OpenCanvasAfter6Seconds());
    }

    IEnumerator OpenCanvasAfter6Seconds()
    {
        yield return new WaitForSeconds(6);
        gameCanvas2.gameObject.SetActive(true);
        GetComponentInParent<Canvas>().gameObject.SetActive(false);
    }
}
