/*
 * Holds Vector3 positions and returns one, converted for a canvas by a new ToCanvasScaleConverter
 * with the caller's offset. positionId must be within vectors3.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Game4/VectorsArray")]
public class VectorsArray : ScriptableObject
{
	public Vector3[] vectors3;

	public Vector3 ConvertedTreePositionVector(int positionId, RectTransform canvasRectTransform, int offset)
	{
		ToCanvasScaleConverter toCanvasScaleConverter = new ToCanvasScaleConverter(canvasRectTransform);
		return toCanvasScaleConverter.Vector3ConvertedToCanvasScale(vectors3[positionId], offset);
	}
}
