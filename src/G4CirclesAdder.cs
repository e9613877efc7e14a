/*
 * Picks the next circle sprite by the current circle count, green after a correct answer and red
 * otherwise.
 */
using UnityEngine;

public class G4CirclesAdder: CirclesAdder
{
    public SpriteCollection greenCircles;
    public SpriteCollection redCircles;
    public G4IfCorrectDeciderBase answerProvider;

    protected override Sprite SetSprite()
    {
        if (answerProvider.CorrectAnswer)
        {
            return greenCircles.sprites[circlesCount];
        }
        return redCircles.sprites[circlesCount];
    }

}
