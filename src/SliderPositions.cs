/*
 * Holds slider stop coordinates in canvas units and returns a stop as a world position for a
 * canvas, using a converter cached per canvas.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Sound settings/ Slider positions")]
public class SliderPositions : ScriptableObject
{
    public Vector2[] sliderPositions;
    SSToCanvasScaleConverter toCanvasScaleConverter;
    RectTransform convertedCanvasRectTransform;

    public Vector3 GetVector3(int index, RectTransform canvasRectTransform)
    {
        // The cached converter is rebuilt only when none exists or a different canvas is passed.
        if (toCanvasScaleConverter == null || convertedCanvasRectTransform != canvasRectTransform)
        {
            toCanvasScaleConverter = new SSToCanvasScaleConverter(canvasRectTransform);
            convertedCanvasRectTransform = canvasRectTransform;
        }

        Vector3 vector;
        vector.x = sliderPositions[index].x;
        vector.y = sliderPositions[index].y;
        vector.z = 10;
        // With a uniform scale of 0.5, stop (200, 40) becomes (100, 73, 5): y adds 106 before
        // scaling, and the converter replaces z.
        vector = toCanvasScaleConverter.Vector3ConvertedToCanvasScale(vector, 106);
        return vector;
    }
}
