/// <summary>
/// An answer checker that the game monitor and the sounds players ask to judge an answer and name
/// the praise to play.
/// </summary>
public interface Ig4IfCorrectDecider
{
    PraisePlayerCommands PraisePlayerCommand { get; }
    void HandleAnswer();
    void HandleAnswerGoalReached();
}
