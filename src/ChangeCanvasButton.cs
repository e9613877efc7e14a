/*
 * On click, activates one canvas and then deactivates the other; if both fields refer to the same
 * canvas, it ends inactive.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class ChangeCanvasButton : MonoBehaviour
{
    public Canvas canvasToActivate;
    public Canvas canvasToDeactivate;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(() => ChangeCanvas());
    }

    private void ChangeCanvas()
    {
        canvasToActivate.gameObject.SetActive(true);
        canvasToDeactivate.gameObject.SetActive(false);
    }
}
