/// <summary>
/// Judges same/different answers. Buttons store the player's choice in chosenAnswerSequence through
/// SetAnswerSame or SetAnswerDiffrent, then the base HandleAnswer calls CheckIfCorrect, which
/// compares it with the generated sequence and sets the Bambik state, the positive or negative
/// praise command and CorrectAnswer. The choice has to be set before HandleAnswer runs.
/// </summary>
public class G4SameDiffrentIfCorrectDecider: G4IfCorrectDeciderBase, Ig4IfCorrectDecider
{
    public SameDiffrentSequenceVariable currentSequence;
    public SameDiffrentSequenceVariable chosenAnswerSequence;

    // Called from Button onClick() event in editor
    public void SetAnswerSame()
    {
        chosenAnswerSequence.value = G4SameDiffrentSequences.SAME;
    }
    // Called from Button onClick() event in editor
    public void SetAnswerDiffrent()
    {
        chosenAnswerSequence.value = G4SameDiffrentSequences.DIFFRENT;
    }

    protected override void CheckIfCorrect()
    {
        if (currentSequence.value == chosenAnswerSequence.value)
        {
            bambikCurrentState.bambikState = BambikStates.GoodAnswer;
            praisePlayerCommand = soundOrPraiseDecider.ChoosePositivePraise();
            CorrectAnswer = true;
        }
        else
        {
            bambikCurrentState.bambikState = BambikStates.BadAnswer;
            praisePlayerCommand = soundOrPraiseDecider.ChooseNegativePraise();
            CorrectAnswer = false;
        }
    }
}
