/*
 * Stores x and y coordinates in two parallel arrays and returns the pair at an index, converted by
 * a ToCanvasScaleConverter built for the given canvas with an offset of 108.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Game4/RectTransformsPositions")]
public class RectTransformsPositions : ScriptableObject
{
	public float[] positionX;
	public float[] positionY;
	Vector3 predefinedTreesPositionsVector;

	private Vector3 TreePositionVector(int positionId)
	{
		// positionX and positionY must both have an element at positionId; z is 0.
		predefinedTreesPositionsVector = new Vector3(positionX[positionId], positionY[positionId], 0);
		return predefinedTreesPositionsVector;
	}

    public Vector3 ConvertedTreePositionVector(int positionId, RectTransform canvasRectTransform)
    {
        ToCanvasScaleConverter toCanvasScaleConverter = new ToCanvasScaleConverter(canvasRectTransform);
        return toCanvasScaleConverter.Vector3ConvertedToCanvasScale(TreePositionVector(positionId), 108);
    }
}
