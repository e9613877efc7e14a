/*
 * Toggles a canvas's GameObject on click based on activeSelf, so a canvas hidden only by an
 * inactive parent is switched off rather than shown.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class HideShowCanvas : MonoBehaviour
{
    public Canvas canvas; 

    void Awake()
    {  
       GetComponent<Button>().onClick.AddListener(() => HideOrShowCanvas()); 
    }

    public void HideOrShowCanvas()
    {
        if (canvas.gameObject.activeSelf)
        {
            canvas.gameObject.SetActive(false);
        } else
        {
            canvas.gameObject.SetActive(true);
        }
    }
}
