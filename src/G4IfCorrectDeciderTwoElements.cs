using UnityEngine;

public class G4IfCorrectDeciderTwoElements : G4IfCorrectDeciderBase, Ig4IfCorrectDecider
{
    public TwoElementsSequenceVariable currentSequence;
    public TwoElementsSequenceVariable chosenAnswerSequence;

    /// <summary>
    /// Correct only when the chosen pair matches the played pair exactly, such as HIGH_LOW against
    /// HIGH_LOW.
    /// </summary>
    protected override void CheckIfCorrect()
    {
        // chosenAnswerSequence keeps its last value, so a setter has to run before HandleAnswer.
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

    // Called from Button onClick() event in editor
    public void SetAnswerHighHigh()
    {
        chosenAnswerSequence.value = G4TwoElementsSequences.HIGH_HIGH;
    }
    // Called from Button onClick() event in editor
    public void SetAnswerHighLow()
    {
        chosenAnswerSequence.value = G4TwoElementsSequences.HIGH_LOW;
    }
    // Called from Button onClick() event in editor
    public void SetAnswerLowHigh()
    {
        chosenAnswerSequence.value = G4TwoElementsSequences.LOW_HIGH;
    }
    // Called from Button onClick() event in editor
    public void SetAnswerLowLow()
    {
        chosenAnswerSequence.value = G4TwoElementsSequences.LOW_LOW;
    }
}
