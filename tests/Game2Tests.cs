/*
 * Checks Game2Scene, where a target picture is shown and then Canvas2 shows one picture at a time
 * in the Display image. OpenWatchingCanvas starts the scene with a seed, reads the target's sprite
 * and waits for the first picture. NextPicture waits for Display to turn off and on again and
 * gives the new picture's name. Tapping WhiteSquare while the target shows is right, otherwise
 * wrong.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game2Tests
{
    static Image Display => Play.Get<Image>("Display");

    /// <summary>Starts the game and waits for the first picture; gives the target shown first.</summary>
    static string OpenWatchingCanvas(int seed)
    {
        Play.Start("Game2Scene", seed);
        var target = Play.Get<Image>("Target").sprite.name;
        Assert.Equal("game 2 target instructions", Play.NextSound("Commands1", 1));
        Assert.True(Play.Until(() => Play.Any("Canvas2").activeSelf, 10));
        Assert.True(Play.Until(() => Display.enabled, 10));
        return target;
    }

    static string NextPicture()
    {
        Assert.True(Play.Until(() => !Display.enabled, 5));
        Assert.True(Play.Until(() => Display.enabled, 5));
        return Display.sprite.name;
    }

    [Fact]
    public void FiveTapsOnTheTargetWinAndBringANewTarget()
    {
        var target = OpenWatchingCanvas(5);
        bool tappedWrong = false;
        // The loop's step fetches the next picture, so each pass sees a fresh one; the break on
        // the fifth win avoids waiting for another.
        for (int correct = 0; correct < 5; NextPicture())
        {
            int mark = Play.Mark;
            if (Display.sprite.name == target)
            {
                correct++;
                Play.Do("click WhiteSquare", "wait 0.05");
                Assert.Equal("green square", Play.Get<Image>("WhiteSquare").sprite.name);
                Assert.Equal(correct, Play.Obj("Circles").transform.childCount);
                Assert.Equal(correct < 5 ? "Happiness=1" : "Happiness=2", string.Join(" ", Play.Get<Animator>("Bambik").SetValues()));
                var praise = Play.NextSound("Praise", 1, mark);
                Assert.Contains(praise, correct < 5 ? new[] { "correct", "great", "well done" } : new[] { "fantastic, you won" });
                if (praise != "correct") Assert.True(Play.Until(() => Play.Get<Animator>("Bambik").GetBool("isSpeaking"), 1));
                if (correct == 5) break;
            }
            else if (!tappedWrong)
            {
                // Only the first non-target picture is tapped, so one wrong answer is checked
                // without ending the round; the check after the loop shows seed 5 did offer one.
                tappedWrong = true;
                Play.Do("click WhiteSquare", "wait 0.05");
                Assert.Equal("red square", Play.Get<Image>("WhiteSquare").sprite.name);
                Assert.Equal("wrong", Play.NextSound("Praise", 1, mark));
            }
        }
        Assert.True(tappedWrong);
        Assert.True(Play.Until(() => Play.Any("Canvas1").activeSelf, 8));
        Assert.False(Play.Any("Canvas2").activeSelf);
        Assert.Equal(0, Play.Any("Circles").transform.childCount);
        // The new target is the word at the index stored in "game 2 chosen image".
        Assert.Equal(Assets.WordsList.list[Assets.Int("game 2 chosen image").value], Play.Get<Image>("Target").sprite.name);
        Assert.Equal("game 2 target instructions", Play.NextSound("Commands1", 1));
    }

    [Fact]
    public void BambikSpeaksThroughEachPraiseAfterASpokenOne()
    {
        OpenWatchingCanvas(2);
        var bambik = Play.Get<Animator>("Bambik");
        for (int tap = 1; tap <= 4; tap++)
        {
            if (tap > 1) NextPicture();
            int mark = Play.Mark;
            Play.Do("click WhiteSquare");
            var praise = Play.NextSound("Praise", 1, mark);
            // With seed 2 only the third tap draws a spoken praise, one that is neither "correct"
            // nor "wrong".
            Assert.Equal(tap == 3, praise != "correct" && praise != "wrong");
            Assert.True(Play.Until(() => bambik.GetBool("isSpeaking"), 0.1));
            // Until returning false means isSpeaking stayed true for the whole window: 1.4 s after
            // the spoken praise, 0.4 s otherwise.
            Assert.False(Play.Until(() => !bambik.GetBool("isSpeaking"), tap == 3 ? 1.4 : 0.4));
        }
    }

    [Fact]
    public void PicturesFollowTheOrderListFromItsFirstPosition()
    {
        OpenWatchingCanvas(9);
        // With seed 9 the pictures start at the first entry of the order list.
        var order = Assets.Indexes("game 2 order").IndexesInRightOrder;
        Assert.Equal(Assets.WordsList.list[order[0]], Display.sprite.name);
        Assert.Equal(Assets.WordsList.list[order[1]], NextPicture());
        Assert.Equal(Assets.WordsList.list[order[2]], NextPicture());
    }
}
