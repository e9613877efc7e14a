/*
 * An asset type, created from the Game3 asset menu, that holds arrays of 2D image positions.
 */
using UnityEngine;

[CreateAssetMenu(menuName ="Game3/Images positions")]
public class G3ImagesPositions : ScriptableObject
{
    public Vector2[] imagesPositions;
    [SerializeField]
    Vector2[] imagesPositionsArrays;
}
