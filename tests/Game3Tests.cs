/*
 * Checks Game3Scene: options for the number of words, number of objects, time and a Melody or
 * Digits distraction, then a phase where pictures are named, a distraction after Next, and a
 * choice among displayed pictures. Choose starts the scene with seed 11 and taps options.
 * ReachPictures goes from the naming to the point where every displayed picture's Button is
 * enabled. Answer marks as many pictures as there are words, either the named ones or with one
 * unnamed picture.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Game3Tests
{
    static ImageCollection Displayed => Assets.Get<ImageCollection>("game 3 displayed images");
    static string[] ToRemember => Assets.Get<ImageAndSoundCollection>("game 3 pictures to remember").images.Select(i => i.sprite.name).ToArray();
    static string Bambik => string.Join(" ", Play.Get<Animator>("Bambik").SetValues());
    /// <summary>
    /// An option counts as selected when its first child's Image is enabled.
    /// </summary>
    static bool Marked(string name) => Play.Obj(name).transform.GetChild(0).GetComponent<Image>().enabled;

    static void Choose(params string[] options)
    {
        Play.Start("Game3Scene", 11);
        foreach (var option in options) Play.Do("click " + option);
    }

    /// <summary>Hears the names, starts the distraction and waits until the pictures take taps.</summary>
    static void ReachPictures()
    {
        Assert.True(Play.Until(() => Play.Any("Next").activeInHierarchy && Play.Any("Next").GetComponent<Image>().enabled, 20));
        Play.Do("click Next");
        Assert.True(Play.Until(() => Play.Any("Choose").activeSelf, 20));
        Assert.True(Play.Until(() => Displayed.images.Length > 0 && Displayed.images.All(i => i && i.GetComponent<Button>().enabled), 10));
    }

    /// <summary>Marks as many pictures as words to remember: the named ones, or one other among them.</summary>
    static void Answer(bool right)
    {
        var remember = ToRemember;
        var others = Displayed.images.Select(i => i.sprite.name).Except(remember).ToArray();
        // A wrong answer swaps the first named picture for an unnamed one, keeping the count so
        // the attempt still ends.
        var picks = right ? remember : remember.Skip(1).Append(others[0]).ToArray();
        foreach (var pick in picks) Play.Do("click " + pick);
    }

    [Fact]
    public void RoundOfTenTriesEndsWithTheLongPraiseAndSettingsAgain()
    {
        Choose("Words2", "Objects4", "Time5", "Digits");
        int mark = Play.Mark;
        for (int attempt = 1; attempt <= 10; attempt++)
        {
            ReachPictures();
            Assert.Equal(4, Displayed.images.Length);
            // Attempts 4 and 8 are wrong, so eight circles end green.
            Answer(attempt % 4 != 0);
            Assert.Equal(attempt, Play.Obj("Circles").transform.childCount);
            if (attempt < 10) Assert.True(Play.Until(() => Play.Any("Remember").activeSelf, 10));
        }
        var output = Play.Output(mark);
        // The remember instructions play only once over all ten attempts.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "game 3 remember instructions"));
        Assert.Contains("♪ DistractorAudio: 1", output);
        Assert.Equal(8, Play.Any("Circles").transform.GetComponentsInChildren<Image>().Count(i => i.sprite.name.StartsWith("green")));
        Assert.True(Play.Until(() => Play.Output(mark).Contains("♪ Praise: fantastic, you won"), 15));
        Assert.True(Play.Until(() => Play.Any("Settings").activeSelf, 10));
        Assert.Equal(0, Play.Any("Circles").transform.childCount);
        // After the round the options are cleared, and choosing three of the four again, without a
        // distraction, leaves Settings on after two seconds.
        Assert.False(Marked("Words2") || Marked("Objects4") || Marked("Time5") || Marked("Digits"));
        Play.Do("click Words2", "click Objects4", "click Time5", "wait 2");
        Assert.True(Play.Any("Settings").activeSelf);
    }

    [Fact]
    public void OptionsRefuseTooManyWordsForTheObjectsAndStartOnlyWhenAllAreSet()
    {
        // Three words are refused with two or three objects, and the later case refuses Words3
        // after Objects3 but takes Words2, so the words must be fewer than the objects.
        Choose("Words3", "Objects2", "Objects3");
        Assert.False(Marked("Objects2") || Marked("Objects3"));
        Play.Do("click Objects4", "click Melody", "wait 2");
        Assert.True(Marked("Objects4"));
        Assert.True(Play.Any("Settings").activeSelf);
        // Settings stays until a time is chosen too; Time10 then brings Remember within 1.1 s.
        Play.Do("click Time10", "wait 1.1");
        Assert.True(Play.Any("Remember").activeSelf);

        Choose("Objects3", "Words3");
        Assert.False(Marked("Words3"));
        Play.Do("click Words2");
        Assert.True(Marked("Words2"));
    }

    [Fact]
    public void AnswerIsRightOnlyWhenEveryMarkedPictureWasNamed()
    {
        Choose("Words2", "Objects3", "Time5", "Melody");
        ReachPictures();
        // Two named pictures among three displayed leave exactly one other.
        var other = Displayed.images.Select(i => i.sprite.name).Except(ToRemember).Single();
        Play.Do("click " + other);
        Assert.Equal(1f, Displayed.images.Single(i => i.sprite.name == other).color.a);
        Play.Do("click " + other);
        // A first tap marks the picture at full alpha, and a second unmarks it back to 0.4.
        Assert.Equal(0.4f, Displayed.images.Single(i => i.sprite.name == other).color.a);
        int mark = Play.Mark;
        // Marking the other picture and one named picture makes two marks, as many as the words,
        // ending the attempt as wrong.
        Play.Do("click " + other, "click " + ToRemember[0], "wait 0.1");
        Assert.StartsWith("red", Play.Obj("Circles").transform.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.Matches("Sadness=[12]", Bambik);
        Assert.Equal("wrong", Play.NextSound("Praise", 2, mark));

        Assert.True(Play.Until(() => Play.Any("Remember").activeSelf, 10));
        ReachPictures();
        mark = Play.Mark;
        Answer(true);
        Play.Do("wait 0.1");
        Assert.StartsWith("green", Play.Obj("Circles").transform.GetChild(1).GetComponent<Image>().sprite.name);
        Assert.Contains("Happiness=1", Bambik);
        Assert.Equal("correct", Play.NextSound("Praise", 2, mark));
    }
}
