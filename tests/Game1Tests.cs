/*
 * Drives Game1Scene through the Play helper and checks its listening round. OpenGame picks the
 * words list, taps a picture, reads its spoken name and waits until Canvas2 is on. The tests then
 * listen for names on the Names source, tap WhiteSquare2 after one and check the square's sprite,
 * the count of circles, Bambik's animator parameters and the praise played.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game1Tests
{
    /// <summary>
    /// Joins the animator parameters that differ from their default, such as "Happiness=1" or
    /// "isSpeaking"; empty when all are default.
    /// </summary>
    static string Bambik => string.Join(" ", Play.Get<Animator>("Bambik").SetValues());
    static string Square => Play.Get<Image>("WhiteSquare2").sprite.name;
    static int Circles => Play.Obj("Circles").transform.childCount;

    /// <summary>Opens the list, shows a picture and waits for the listening canvas; gives the chosen word.</summary>
    static string OpenGame()
    {
        Play.Start("Game1Scene", 7);
        Play.Do("click Words", "wait 5");
        // The mark is taken before the tap so the picture's name is looked for only among later
        // sounds.
        int mark = Play.Mark;
        Play.Do("click WhiteSquare1");
        var word = Play.NextSound("PictureName", 1, mark);
        Assert.Contains(word, Assets.Words);
        Play.Do("wait 6.1");
        Assert.True(Play.Obj("Canvas2").activeSelf);
        return word;
    }

    [Fact]
    public void RoundOfFiveCorrectTapsWinsAndReturnsToTheFirstCanvas()
    {
        var word = OpenGame();
        Assert.Equal("game 1 listening instructions", Play.NextSound("Commands2", 2));
        Assert.True(Play.Until(() => Bambik == "isSpeaking", 1));
        int said = 0, mark = 0;
        // said counts every name heard, the target included; five targets within at most 25 names
        // is checked after the loop.
        for (int correct = 1; correct <= 5; correct++)
        {
            while (Play.NextSound("Names", 10) != word) said++;
            said++;
            Play.Do("wait 1.1");
            mark = Play.Mark;
            Play.Do("click WhiteSquare2", "wait 0.05");
            Assert.Equal("green square", Square);
            Assert.Equal(correct, Circles);
            // Taps one to four give Happiness=1 and a short praise; the fifth gives Happiness=2
            // and the winning praise, checked after the loop against the last mark.
            if (correct < 5)
            {
                Assert.Equal("Happiness=1", Bambik);
                Assert.Contains(Play.NextSound("Praise", 1, mark), new[] { "correct", "great", "well done" });
            }
        }
        Assert.True(said <= 25);
        Assert.Equal("Happiness=2", Bambik);
        Assert.Equal("fantastic, you won", Play.NextSound("Praise", 1, mark));
        Assert.True(Play.Until(() => Bambik == "isSpeaking", 1));
        Assert.True(Play.Until(() => Play.Any("Canvas1").activeSelf, 8));
        Assert.False(Play.Any("Canvas2").activeSelf);
        Assert.Equal(0, Play.Any("Circles").transform.childCount);
        Assert.Equal("game 1 picture instructions", Play.NextSound("Commands1", 2));
    }

    [Fact]
    public void DeciderJudgesCorrectWrongUntappedAndRepeatedTaps()
    {
        var word = OpenGame();
        string heard = Play.NextSound("Names", 20);
        while (heard == word) heard = Play.NextSound("Names", 10);
        Play.Do("wait 1.1");
        int mark = Play.Mark;
        Play.Do("click WhiteSquare2", "wait 0.05");
        Assert.Equal("red square", Square);
        Assert.Matches("Sadness=[12]", Bambik);
        Assert.Equal("wrong", Play.NextSound("Praise", 1, mark));
        Assert.Equal(0, Circles);

        // Letting the target name pass untapped draws "listen carefully" within four seconds.
        while (Play.NextSound("Names", 10) != word) { }
        Assert.Equal("listen carefully", Play.NextSound("Praise", 4));

        while (Play.NextSound("Names", 10) != word) { }
        // Two taps on one target count once: one circle and a stored correct-answer count of 1.
        Play.Do("wait 1.1", "click WhiteSquare2", "click WhiteSquare2", "wait 0.05");
        Assert.Equal("green square", Square);
        Assert.Equal("Happiness=1", Bambik);
        Assert.Equal(1, Circles);
        Assert.Equal(1, Assets.Int("game 1 correct answers").value);
        // A second later the square is white again, and a further tap leaves the count at 1.
        Play.Do("wait 1");
        Assert.Equal("white square", Square);
        Play.Do("click WhiteSquare2");
        Assert.Equal(1, Assets.Int("game 1 correct answers").value);
    }
}
