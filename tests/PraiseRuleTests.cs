/*
 * Checks that SoundOrPraiseDecider counts right and wrong answers together, so the third and sixth
 * calls, of either kind, give a spoken comment instead of a sound.
 */
using Xunit;

public class PraiseRuleTests
{
    [Fact]
    public void EveryThirdAnswerGetsASpokenCommentRightAndWrongCountedTogether()
    {
        var decider = new SoundOrPraiseDecider();
        Assert.Equal(PraisePlayerCommands.CorrectAnswerSound, decider.ChoosePositivePraise());
        Assert.Equal(PraisePlayerCommands.WrongAnswerSound, decider.ChooseNegativePraise());
        // This is the third call overall, after one right and one wrong answer, so it brings short
        // praise.
        Assert.Equal(PraisePlayerCommands.ShortPraise, decider.ChoosePositivePraise());
        Assert.Equal(PraisePlayerCommands.WrongAnswerSound, decider.ChooseNegativePraise());
        Assert.Equal(PraisePlayerCommands.CorrectAnswerSound, decider.ChoosePositivePraise());
        Assert.Equal(PraisePlayerCommands.WrongAnswerCommentary, decider.ChooseNegativePraise());
    }
}
