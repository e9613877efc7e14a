/*
 * Shows the small or big house image on request and hides both again when asked or when this
 * component is disabled.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HousesDisplayer : MonoBehaviour
{
    public Image smallHouse;
    public Image bigHouse;

    private void OnDisable()
    {
        DisableImages();
    }
    public void DisplaySmallHouse()
    {
        smallHouse.enabled = true;
    }
    public void DisplayBigHouse()
    {
        bigHouse.enabled = true;
    }
    public void DisableImages()
    {
        smallHouse.enabled = false;
        bigHouse.enabled = false;
    }
}
