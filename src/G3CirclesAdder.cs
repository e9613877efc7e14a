/*
 * Picks each new circle's sprite from the green set if the answer provider reports a correct
 * answer, and from the red set otherwise, indexed by the current circle count.
 */
using UnityEngine;

public class G3CirclesAdder : CirclesAdder
{
    [SerializeField]
    public SpriteCollection
        greenCircles = default,
        redCircles = default;
    [SerializeField]
    public G4IfCorrectDeciderBase answerProvider = default;

    /// <summary>
    /// The empty override keeps the base class's disable behaviour from running.
    /// </summary>
    protected override void OnDisable()
    {
        
    }

    protected override Sprite SetSprite()
    {
        if (answerProvider.CorrectAnswer)
        {
            return greenCircles.sprites[circlesCount];
        }
        else
        {
            return redCircles.sprites[circlesCount];
        }
    }
}
