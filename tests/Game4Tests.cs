/*
 * Checks Game4Scene, whose menu opens two-tone, three-tone and same-or-different exercises. The
 * choices other than SameDifferent go through a presentation that plays the low and high tones
 * with small and big houses, and Next then opens the exercise. Exercises play a pair on the Sounds
 * source, answered by buttons, with a green or red circle per answer and a final praise after ten.
 * Sound settings sliders pick the tones, which are saved and read again on a new start.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game4Tests
{
    /// <summary>
    /// Counts answer circles whose sprite name starts with the colour, e.g. "green" or "red".
    /// </summary>
    static int Circles(string colour) =>
        Play.Obj("Circles").transform.GetComponentsInChildren<Image>().Count(i => i.sprite.name.StartsWith(colour));

    static void OpenExercise(string choice)
    {
        Play.Start("Game4Scene", 13);
        Play.Do("click " + choice, "wait 1.05");
        // SameDifferent opens its exercise directly; the others need Next to get past the
        // presentation.
        if (choice != "SameDifferent") Play.Do("click Next");
    }

    /// <summary>Waits for the pair, then taps the right answer or a wrong one.</summary>
    static void AnswerPair(bool right)
    {
        // Waits for both tones of the pair and a further second before answering.
        Play.NextSound("Sounds", 15);
        Play.NextSound("Sounds", 2);
        Play.Do("wait 1");
        var names = new[] { "HighHigh", "HighLow", "LowHigh", "LowLow" };
        var played = (int)Assets.Get<TwoElementsSequenceVariable>("current two elements").value;
        // The stored value is used as an index into names; a wrong answer takes the next one
        // round, so a played 3, LowLow, is answered with HighHigh.
        Play.Do("click " + names[right ? played : (played + 1) % 4], "wait 0.05");
    }

    [Fact]
    public void ChoiceOpensThePresentationWhichPlaysLowThenHighWithTheHouses()
    {
        Play.Start("Game4Scene", 13);
        Play.Do("click TwoElements");
        Assert.True(Play.Obj("TwoElements").transform.GetChild(0).GetComponent<Image>().enabled);
        Play.Do("wait 1.05");
        Assert.True(Play.Any("Presentation").activeSelf);
        Assert.False(Play.Any("Menu").activeSelf);
        Assert.Equal("this is a low sound", Play.NextSound("Presenter", 2));
        Assert.False(Play.Shows("SmallHouse") || Play.Shows("BigHouse"));
        int mark = Play.Mark;
        Play.Do("click Lector");
        // Lector ignores taps while the presentation plays; after a further 2.1 s it speaks the
        // instructions.
        Assert.DoesNotContain("Lector", Play.Output(mark));
        Assert.Equal(Assets.LowSound.Value.name, Play.NextSound("Presenter", 4));
        Assert.True(Play.Shows("SmallHouse"));
        Assert.False(Play.Shows("BigHouse"));
        Assert.Equal("this is a high sound", Play.NextSound("Presenter", 3));
        Assert.Equal(Assets.HighSound.Value.name, Play.NextSound("Presenter", 4));
        Assert.True(Play.Shows("BigHouse"));
        Play.Do("wait 2.1", "click Lector");
        Assert.Contains("♪ Lector: game 4 presentation instructions", Play.Output(mark));
        Play.Do("click Replay");
        Assert.Equal("this is a low sound", Play.NextSound("Presenter", 2));
        Play.Do("click Next");
        Assert.True(Play.Any("Two").activeSelf);

        OpenExercise("ThreeElements");
        Assert.True(Play.Any("Three").activeSelf);
        OpenExercise("SameDifferent");
        Assert.True(Play.Any("SameDifferent").activeSelf);
        Assert.False(Play.Any("Presentation").activeSelf);
    }

    [Fact]
    public void TwoElementSetOfTenEndsWithTheLongPraiseAndRestarts()
    {
        OpenExercise("TwoElements");
        for (int i = 1; i <= 10; i++)
        {
            // Answers 1 to 3 are wrong and 4 to 10 right, giving seven green and three red
            // circles, which is enough for the winning praise.
            AnswerPair(i > 3);
            Play.Do("wait 0.05");
            Assert.Contains(i > 3 ? "Happiness=1" : "Sadness=", string.Join(" ", Play.Get<Animator>("Bambik").SetValues()));
        }
        Assert.Equal(7, Circles("green"));
        Assert.Equal(3, Circles("red"));
        Assert.Equal("fantastic, you won", Play.NextSound("Praise", 10));
        Assert.True(Play.Shows("Restart"));
        Play.Do("click Restart");
        Assert.Equal(0, Play.Obj("Circles").transform.childCount);
        Assert.Equal("game 4 two tones instructions", Play.NextSound("Commands", 1));
        Play.NextSound("Sounds", 15);
        Play.NextSound("Sounds", 2);
        int mark = Play.Mark;
        // Replay plays the pair again, so two Sounds lines follow the mark within 0.6 s.
        Play.Do("wait 1", "click Replay", "wait 0.6");
        Assert.Equal(2, Play.Output(mark).Split('\n').Count(l => l.Contains("♪ Sounds:")));
        Play.Do("click LowLow", "wait 0.1");
        Assert.Equal(1, Play.Obj("Circles").transform.childCount);
    }

    [Fact]
    public void EndPraiseNeedsSevenRightAnswers()
    {
        OpenExercise("TwoElements");
        // Six right answers of ten draw one of the try-again praises instead.
        for (int i = 1; i <= 10; i++) AnswerPair(i > 4);
        Assert.Equal(6, Circles("green"));
        Assert.Contains(Play.NextSound("Praise", 10), new[] { "try again", "not quite" });
    }

    [Fact]
    public void SameOrDifferentIsJudgedAndCounted()
    {
        OpenExercise("SameDifferent");
        for (int i = 0; i < 2; i++)
        {
            var first = Play.NextSound("Sounds", 15);
            var second = Play.NextSound("Sounds", 2);
            bool same = first == second;
            Assert.Equal(same, Assets.Get<SameDiffrentSequenceVariable>("current same or different").value == G4SameDiffrentSequences.SAME);
            // same ^ i == 1 reads as same ^ (i == 1): the first pair is answered right, the second
            // wrong.
            Play.Do((same ^ i == 1) ? "click Same" : "click Different", "wait 0.05");
        }
        Assert.Equal(1, Circles("green"));
        Assert.Equal(1, Circles("red"));
    }

    [Fact]
    public void SlidersSetSavedTonesThatTheExercisesPlay()
    {
        OpenExercise("TwoElements");
        Play.Do("click Settings", "wait 0.2");
        Assert.True(Play.Any("SoundSettings").activeSelf);
        // A drag to x 1210 snaps the high slider to 1200, setting its bar to 800 and the high tone
        // to tone6; x 700 puts the low slider on tone3.
        Play.Do("drag HighSlider 1210 600", "drag LowSlider 700 300");
        Assert.Equal(1200f, Play.Obj("HighSlider").transform.position.x);
        Assert.Equal(800f, ((RectTransform)Play.Obj("HighBar").transform).sizeDelta.x);
        Assert.Equal("tone6", Assets.HighSound.Value.name);
        Assert.Equal("tone3", Assets.LowSound.Value.name);
        Play.Do("wait 3.5");
        int mark = Play.Mark;
        Play.Do("click Close");
        Assert.False(Play.Any("SoundSettings").activeSelf);
        Assert.True(Play.Until(() => Play.Output(mark).Contains("♪ Commands: game 4 two tones instructions"), 2));
        var pair = new[] { Play.NextSound("Sounds", 5), Play.NextSound("Sounds", 1) };
        Assert.All(pair, tone => Assert.Contains(tone, new[] { "tone3", "tone6" }));

        // A fresh start of the scene keeps both sliders, the low one at position 2 (tone3), as
        // saved in lowSound.txt.
        Host.Start("Game4Scene");
        Play.Do("click TwoElements", "wait 1.05", "click Next", "click Settings", "wait 0.2");
        Assert.Equal(1200f, Play.Obj("HighSlider").transform.position.x);
        Assert.Equal(3, Play.Get<G5SilderDragHandler>("LowSlider").currentPosition + 1);
        Assert.Equal("2", File.ReadAllText(Path.Combine(Application.persistentDataPath, "settings/sliderPositions/lowSound.txt")));
    }

    [Fact]
    public void HighSliderCannotEndBelowTheLowOneNorTheLowAboveTheHigh()
    {
        OpenExercise("TwoElements");
        // The low slider dragged past the high one stops at the high slider's position 4, sharing
        // tone5; the high slider dragged below it then also stops at 4.
        Play.Do("click Settings", "wait 0.2", "drag HighSlider 1050 600", "drag LowSlider 1500 300");
        Assert.Equal(4, Play.Get<G5SilderDragHandler>("LowSlider").currentPosition);
        Assert.Equal("tone5", Assets.LowSound.Value.name);
        Play.Do("drag HighSlider 400 600");
        Assert.Equal(4, Play.Get<G5SilderDragHandler>("HighSlider").currentPosition);
        Assert.Equal("tone5", Assets.HighSound.Value.name);
    }
}
