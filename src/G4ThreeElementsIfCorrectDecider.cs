/*
 * Checks the player's tree placement against the three generated sounds. Each LOW sound needs
 * small trees and each HIGH sound big trees in the matching frame, slots 2 to 4 of the trees
 * manager. The first mismatch or empty frame ends the check with a wrong answer. The result then
 * sets the Bambik state and the praise command.
 */
using UnityEngine;

[RequireComponent(typeof(G4ThreeElementsSoundsPlayer))]
public class G4ThreeElementsIfCorrectDecider : G4IfCorrectDeciderBase, Ig4IfCorrectDecider
{
    public TreesManager tressManager;
    protected override void CheckIfCorrect()
    {
        // Example: the order LOW, HIGH, LOW passes only with small, big and small trees in slots
        // 2, 3 and 4.
        for (int i = 0; i < 3; i++)
        {
            if (GetComponent<G4ThreeElementsSoundsPlayer>().soundsTypeOrder[i] == G4SoundsTypes.LOW)
            {
                if(tressManager.treesInFrames[i+2] != null)
                {
                    if (tressManager.treesInFrames[i + 2].tag == "SmallTrees")
                    {
                        CorrectAnswer = true;
                        continue;
                    }
                }
                // if answer is wrong dont check more items in array
                CorrectAnswer = false;
                break;
            }
            else
            {
                if (tressManager.treesInFrames[i + 2] != null)
                {
                    if (tressManager.treesInFrames[i + 2].tag == "BigTrees")
                    {
                        CorrectAnswer = true;
                        continue;
                    }
                }
                CorrectAnswer = false;
                break;
            }
        }
        if (CorrectAnswer)
        {
            bambikCurrentState.bambikState = BambikStates.GoodAnswer;
            praisePlayerCommand = soundOrPraiseDecider.ChoosePositivePraise();
        }
        else
        {
            bambikCurrentState.bambikState = BambikStates.BadAnswer;
            praisePlayerCommand = soundOrPraiseDecider.ChooseNegativePraise();
        }
    }
}
