/*
 * Converts values by the canvas's local scale. ConvertedToCanvasXPos divides x by the scale and so
 * undoes the x part of Vector3ConvertedToCanvasScale: at scale 0.5, x 100 becomes 50 and then back
 * to 100.
 */
using UnityEngine;

public class SSToCanvasScaleConverter
{
    RectTransform canvasRectTransform;
    const int screenDefaultHeight = 1080;
    public SSToCanvasScaleConverter(RectTransform canvasRectTransform)
    {
        this.canvasRectTransform = canvasRectTransform;
    }

    public float ConvertedToCanvasXPos(float valueToConvert)
    {
        return valueToConvert / canvasRectTransform.localScale.x;
    }

    public Vector3 Vector3ConvertedToCanvasScale(Vector3 vectorToConvert, int offset)
    {
        // The offset is added to y before scaling, and z is always 10 times the z scale, whatever
        // the input z.
        return new Vector3 {x = vectorToConvert.x * canvasRectTransform.localScale.x,
            y = (vectorToConvert.y + offset) * canvasRectTransform.localScale.y,
            z = 10 * canvasRectTransform.localScale.z
        };
    }
}
