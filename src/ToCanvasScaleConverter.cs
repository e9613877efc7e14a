using UnityEngine;

/// <summary>
/// Converts vector (screen resolution based vector) to vector space, where items can be spawned relative to the canvas.
/// Screen top edge (0, 108) => canvas edge (0, -117.3f). Objects will be 9 points higher, and correctly animated by animator.
/// Task is achieved by multiplying vectors by UI canvas scale.
/// </summary>
public class ToCanvasScaleConverter
{
    RectTransform canvasRectTransform;
    public ToCanvasScaleConverter(RectTransform canvasRectTransform)
    {
        this.canvasRectTransform = canvasRectTransform;
    }
    /// <param name="vectorToConvert"></param>
    /// <param name="offset">Used to move object from top edge of a screen, make sure trees adder component doesnt change z value in appropriate vector!</param>
    /// <returns></returns>
    public Vector3 Vector3ConvertedToCanvasScale(Vector3 vectorToConvert, int offset)
    {
        // The input z is ignored and replaced by 10 times the scale. The offset is added to y
        // before scaling, for example (0,108) with offset 9 and scale 1 gives (0,117).
        return new Vector3(vectorToConvert.x * canvasRectTransform.localScale.x,
            (vectorToConvert.y + offset) * canvasRectTransform.localScale.y,
            10 * canvasRectTransform.localScale.z);
    }
}
