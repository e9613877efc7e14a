/*
 * Plays the three-tones mode of the fourth game with seed 17 and answers each round by dragging
 * trees into three frames. TreesManager.treesInFrames works as slots: slots 0 and 1 hold the
 * waiting big and small trees, and slots 2 to 4 hold the trees placed in frames 0 to 2. The
 * player's soundsTypeOrder gives the expected answer, a big tree for each HIGH tone and a small
 * one otherwise. Each Check adds a circle under Circles whose sprite name starts with green or
 * red.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ThreeElementsTests
{
    static TreesManager Manager => Play.Get<TreesManager>("Trees");
    static G4SoundsTypes[] Order => Play.Get<G4ThreeElementsSoundsPlayer>("Player").soundsTypeOrder;
    /// <summary>
    /// Frame centres lie 500 apart at y 540: frame 0 is at x 460, frame 1 at 960 and frame 2 at
    /// 1460.
    /// </summary>
    static string FramePoint(int frame) => $"{460 + 500 * frame} 540";
    static string Tag(G4SoundsTypes type) => type == G4SoundsTypes.HIGH ? "BigTrees" : "SmallTrees";
    /// <summary>
    /// Gives the sprite name of the newest result circle, the last child of Circles.
    /// </summary>
    static string Last => Play.Obj("Circles").transform.GetChild(Play.Obj("Circles").transform.childCount - 1).GetComponent<Image>().sprite.name;

    static void OpenThree()
    {
        Play.Start("Game4Scene", 17);
        Play.Do("click ThreeElements", "wait 1.05", "click Next");
    }

    static void HearTones()
    {
        // Waits for the three tones of a round, up to 15 s for each.
        for (int i = 0; i < 3; i++) Play.NextSound("Sounds", 15);
    }

    [Fact]
    public void TenAnswersWithTreesInTheFramesEndWithTheEndPraise()
    {
        OpenThree();
        Assert.True(Play.Until(() => Manager.treesInFrames[0] && Manager.treesInFrames[1], 1));
        for (int answer = 1; answer <= 10; answer++)
        {
            HearTones();
            // Each round's order mixes HIGH and LOW, so no single tree type answers it.
            Assert.False(Order.Distinct().Count() == 1);
            if (answer == 1)
            {
                Play.Do("drag BigTrees " + FramePoint(0));
                Assert.True(Manager.treesInFrames[2]);
                int mark = Play.Mark;
                // Replay clears the placed tree at once and plays the three tones again within
                // about two seconds; then the Lector speaks the instructions and the round's tones
                // are heard once more.
                Play.Do("wait 1", "click Replay", "wait 0.05");
                Assert.False(Manager.treesInFrames[2]);
                Play.Do("wait 2.1");
                Assert.Equal(3, Play.Output(mark).Split('\n').Count(l => l.Contains("♪ Sounds:")));
                mark = Play.Mark;
                Play.Do("click Lector");
                Assert.Equal("game 4 three tones instructions", Play.NextSound("Commands", 1, mark));
                HearTones();
            }
            for (int frame = 0; frame < 3; frame++) Play.Do($"drag {Tag(Order[frame])} {FramePoint(frame)}");
            Play.Do("click Check", "wait 0.1");
            // A fully correct answer adds a green circle, sets Happiness to 1 and empties the
            // frames within 3 s.
            Assert.StartsWith("green", Last);
            Assert.Contains("Happiness=1", string.Join(" ", Play.Get<Animator>("Bambik").SetValues()));
            Assert.True(Play.Until(() => !Manager.treesInFrames[2], 3));
            Assert.False(Manager.treesInFrames[3] || Manager.treesInFrames[4]);
        }
        // After the tenth correct answer the end praise plays and Restart appears.
        Assert.Equal("fantastic, you won", Play.NextSound("Praise", 10));
        Assert.True(Play.Shows("Restart"));
    }

    [Fact]
    public void TreesArePlacedSentBackReplacedAndSwapped()
    {
        OpenThree();
        Play.Do("wait 0.2");
        var big = Manager.treesInFrames[0];
        // Dropping a tree outside every frame returns the same tree to its waiting slot, at the
        // position TreePositions gives for slot 0.
        Play.Do("drag BigTrees 100 100");
        Assert.Same(big, Manager.treesInFrames[0]);
        Assert.Equal(Assets.TreePositions.ConvertedTreePositionVector(0, (RectTransform)Play.Obj("Three").transform, 108), big.transform.position);

        // Placing it in frame 0 moves it to slot 2, and a new big tree appears in slot 0.
        Play.Do("drag BigTrees " + FramePoint(0));
        Assert.Same(big, Manager.treesInFrames[2]);
        Assert.True(Manager.treesInFrames[0] && Manager.treesInFrames[0] != big);

        var second = Manager.treesInFrames[0];
        Play.Do("drag BigTrees " + FramePoint(0));
        // A second tree dropped on a filled frame replaces the first, which then tests false as a
        // destroyed Unity object.
        Assert.False(big);
        Assert.Same(second, Manager.treesInFrames[2]);

        var small = Manager.treesInFrames[1];
        Play.Do("drag SmallTrees " + FramePoint(1));
        Assert.Same(small, Manager.treesInFrames[3]);
        // Dragging a placed tree onto another filled frame swaps the two trees, and the small
        // tree, now in frame 0, reports position id 2.
        Host.Drag(second.gameObject, 960, 540);
        Assert.Same(second, Manager.treesInFrames[3]);
        Assert.Same(small, Manager.treesInFrames[2]);
        Assert.Equal(2, small.CurrentPositionID);
    }

    [Fact]
    public void CheckWantsSmallTreesForLowAndBigForHighInEveryFrame()
    {
        OpenThree();
        HearTones();
        for (int frame = 0; frame < 3; frame++) Play.Do($"drag {Tag(Order[frame])} {FramePoint(frame)}");
        Play.Do("click Check", "wait 0.1");
        Assert.StartsWith("green", Last);

        HearTones();
        // Only frame 1 gets the wrong tree type, which is enough for a red circle and a Sadness of
        // 1 or 2.
        Play.Do($"drag {Tag(Order[0])} {FramePoint(0)}", $"drag {Tag(Order[1] == G4SoundsTypes.HIGH ? G4SoundsTypes.LOW : G4SoundsTypes.HIGH)} {FramePoint(1)}",
            $"drag {Tag(Order[2])} {FramePoint(2)}", "click Check", "wait 0.1");
        Assert.StartsWith("red", Last);
        Assert.Matches("Sadness=[12]", string.Join(" ", Play.Get<Animator>("Bambik").SetValues()));

        HearTones();
        // Leaving frame 2 empty also counts as wrong, and each Check adds one circle, three in
        // all.
        Play.Do($"drag {Tag(Order[0])} {FramePoint(0)}", $"drag {Tag(Order[1])} {FramePoint(1)}", "click Check", "wait 0.1");
        Assert.StartsWith("red", Last);
        Assert.Equal(3, Play.Obj("Circles").transform.childCount);
    }
}
