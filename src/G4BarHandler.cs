/*
 * Sets the width of the bar's RectTransform; the slider drag handler sets it to the knob's
 * distance from the first stop.
 */
using UnityEngine;

public class G4BarHandler : MonoBehaviour
{
    [SerializeField] SliderPositions sliderPositions;

    void Awake()
    {
        SetBarWidth(5);
    }
    public void SetBarWidth(float width)
    {
        Vector2 sizeDelta = GetComponent<RectTransform>().sizeDelta;
        sizeDelta.x = width;
        GetComponent<RectTransform>().sizeDelta = sizeDelta;
    }
}
