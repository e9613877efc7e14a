/*
 * Picks the circle sprite by using the inherited circlesCount as an index into circlesSprites.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GreenCirclesAdder : CirclesAdder
{
    public SpriteCollection circlesSprites;

    protected override Sprite SetSprite()
    {
        return circlesSprites.sprites[circlesCount];
    }
}
