/*
 * Places a Trees object at a stored position converted for the canvas and records that position ID
 * on it.
 */
using UnityEngine;

public class TreesMover : MonoBehaviour
{
    public VectorsArray defaultRectTransforms;
    public RectTransform canvasRectTransform;

    public void MoveTreesToPosition(Trees treesToMove, int positionID)
    {
        treesToMove.transform.position = defaultRectTransforms.ConvertedTreePositionVector(positionID, canvasRectTransform, 108);
        treesToMove.CurrentPositionID = positionID;
    }

}
