/*
 * Instantiates the small or big trees prefab as a child of this object. Each is placed at the
 * default position for index 1 or 0, converted against the canvas.
 */
using UnityEngine;

public class TreesMaker : MonoBehaviour
{
    public Trees smallTreesPrefab;
    public Trees bigTreesPrefab;
    public RectTransform canvasRectTransform;

    public VectorsArray defaultRectTransformsPositions;

    public Trees CreateNewSmallTrees()
    {
        // Index 1 matches the small trees origin slot in TreesManager; big trees use index 0.
        Trees trees = Instantiate(smallTreesPrefab,
            defaultRectTransformsPositions.ConvertedTreePositionVector(1, canvasRectTransform, 108), Quaternion.identity, gameObject.transform);

        return trees;
    }

    public Trees CreateNewBigTrees()
    {
        Trees trees = Instantiate(bigTreesPrefab,
            defaultRectTransformsPositions.ConvertedTreePositionVector(0, canvasRectTransform, 108), Quaternion.identity, gameObject.transform);

        return trees;
    }
}
