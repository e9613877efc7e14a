/*
 * In Awake, activates the start canvas and then deactivates each listed canvas, so a start canvas
 * that is also listed ends inactive.
 */
using UnityEngine;

public class CanvasManager : MonoBehaviour
{

    public Canvas[] canvasesToDisable;
    public Canvas canvasToActvateOnStart;

    void Awake()
    {
        canvasToActvateOnStart.gameObject.SetActive(true);
        foreach (var canvas in canvasesToDisable)
        {
            canvas.gameObject.SetActive(false);
        }
    }


}
