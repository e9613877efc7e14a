using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LicenceAndMenuTests
{
    /// <summary>
    /// Types every form field and varies only the email; the Terms and Privacy toggles are left
    /// alone, so callers set them themselves.
    /// </summary>
    static void FillForm(string email = "anna@example.org")
    {
        Play.Do("type Owner Jan Kowalski", "type Address Long Street 1", "type City Krakow", "type User Anna Nowak",
            "type Email " + email, "type Phone 123456789", "type Key ABCD-1234");
    }

    [Fact]
    public void LicenceScreenIsRefusedByTheServerAndShowsItsMarks()
    {
        Play.Start("LicenseScene");
        Play.Do("wait 0.1");
        // Loading the scene alone already sends a licence check carrying the hardware id, and the
        // server's refusal keeps the game on this scene.
        Assert.Contains("licenses/check: hardware=", Play.ServerOutput);
        Assert.Equal("LicenseScene", Engine.SceneName);
        // Shows counts only objects active in the hierarchy with an enabled Image, so none of the
        // four marks is visible before any input.
        Assert.False(Play.Shows("BadData") || Play.Shows("InvalidKey") || Play.Shows("Connection") || Play.Shows("CapsLock"));

        // An empty form is refused locally with BadData, and clicking the form dismisses the mark.
        Play.Do("click Submit", "wait 0.1");
        Assert.True(Play.Shows("BadData"));
        Play.Do("click Form", "wait 0.1");
        Assert.False(Play.Shows("BadData"));

        FillForm();
        Play.Do("toggle Terms", "toggle Privacy", "click Submit", "wait 0.1");
        // With every field filled and both toggles on, the data reaches clients/add; the server
        // refuses the key, so InvalidKey shows and no key file is written.
        Assert.Contains("clients/add: hardware=", Play.ServerOutput);
        Assert.Contains("email=anna@example.org; telephone=123456789; key=ABCD-1234", Play.ServerOutput);
        Assert.True(Play.Shows("InvalidKey"));
        Assert.False(Play.Shows("BadData"));
        Assert.False(File.Exists(Play.KeyFile));

        // The caps-lock warning follows the lock state without any typing.
        Play.Do("capslock on", "wait 0.1");
        Assert.True(Play.Shows("CapsLock"));
        // The policy link is opened through a printed open command, and the extra second confirms
        // that the scene does not change.
        Play.Do("click PrivacyPolicy");
        Assert.Contains("open https://www.shop.example/content/10-polityka-prywatnosci", Play.Output());
        Play.Do("wait 1");
        Assert.Equal("LicenseScene", Engine.SceneName);
    }

    [Fact]
    public void FormRefusesAShortFieldAnEmailWithoutAProperAtAndAToggleOff()
    {
        Play.Start("LicenseScene");
        Play.Do("wait 0.1", "toggle Terms", "toggle Privacy");
        FillForm();
        // A two-letter city is refused even though every other field and both toggles are valid.
        Play.Do("type City Kr", "click Submit", "wait 0.1");
        Assert.True(Play.Shows("BadData"));

        Play.Do("click Form", "type City Krakow");
        // An email that starts with @ is refused locally and never reaches the server log.
        FillForm("@example.org");
        Play.Do("click Submit", "wait 0.1");
        Assert.True(Play.Shows("BadData"));
        Assert.DoesNotContain("email=@example.org", Play.ServerOutput);

        Play.Do("click Form");
        // An address with no @ at all is refused the same way.
        FillForm("annaexample.org");
        Play.Do("click Submit", "wait 0.1");
        Assert.True(Play.Shows("BadData"));

        Play.Do("click Form", "wait 0.1");
        FillForm("toggle.off@example.org");
        // Privacy was turned on at the start of the test, so toggling it again switches it off,
        // and the otherwise valid form is refused without sending anything.
        Play.Do("toggle Privacy", "click Submit", "wait 0.1");
        Assert.True(Play.Shows("BadData"));
        Assert.DoesNotContain("toggle.off@example.org", Play.ServerOutput);
    }

    [Fact]
    public void KeyFileCheckRefusesMissingCorruptAndAnotherMachinesFile()
    {
        // Without a key file the game accepts, tapping Start lands on the licence scene instead of
        // going further.
        void StartAndTap()
        {
            Play.Do("click Start", "wait 0.1");
            Assert.Equal("LicenseScene", Engine.SceneName);
        }

        Play.Start("StartScene");
        // Play.Start has just deleted the data folder, so this run covers a missing file.
        StartAndTap();

        Play.Start("StartScene");
        // A 256-byte file not produced by WriteKeyFile must be refused like a missing one.
        File.WriteAllBytes(Play.KeyFile, Enumerable.Range(0, 256).Select(i => (byte)(i * 7)).ToArray());
        StartAndTap();

        // A file the game itself would write on another machine: the XOR with this machine's id garbles it.
        Play.Start("LicenseScene");
        Play.Do("wait 0.1");
        var form = Play.Get<logic>("Form");
        // Reflection sets the private machineId to a different 64-character id and calls the
        // private WriteKeyFile, which yields a key file the game made for that id.
        typeof(logic).GetField("machineId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new string('f', 64));
        typeof(logic).GetMethod("WriteKeyFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        var written = File.ReadAllBytes(Play.KeyFile);
        // The bytes are read before the restart and written back after it, so the StartScene run
        // sees exactly that file.
        Host.Start("StartScene");
        File.WriteAllBytes(Play.KeyFile, written);
        StartAndTap();
    }

    [Fact]
    public void StartAndMenuLoadScenesKeepOneMusicAndPlayHoverSounds()
    {
        Play.Start("StartScene");
        // This reference stays bound to the StartScene source, so it can show that music stopping
        // once the licence scene loads.
        var music = Play.Get<AudioSource>("Music");
        Assert.True(music.isPlaying);
        Play.Do("click Exit");
        Assert.True(Play.Obj("ExitPulpit").activeSelf);
        Play.Do("click No");
        // Any is used here because it also finds the panel after it is hidden.
        Assert.False(Play.Any("ExitPulpit").activeSelf);
        Play.Do("click Start", "wait 0.1");
        Assert.Equal("LicenseScene", Engine.SceneName);
        Assert.False(music.isPlaying);

        Play.Start("MenuScene");
        Assert.Contains("♪ Music: music", Play.Output());
        for (int i = 1; i <= 4; i++)
        {
            Play.Do($"click Game{i}", "wait 0.1");
            Assert.Equal($"Game{i}Scene", Engine.SceneName);
            Play.Do("click Back", "wait 0.1");
            Assert.Equal("MenuScene", Engine.SceneName);
            // After each round trip through a game scene exactly one Music object exists and it
            // keeps playing, so coming back does not add a second source.
            Assert.Single(Engine.AllObjects(), g => g.name == "Music");
            Assert.True(Play.Get<AudioSource>("Music").isPlaying);
        }

        int mark = Play.Mark;
        // Hovering Game1 for 1.2 s plays its hover clip; after leaving it, hovering Game2 for just
        // as long must not play Game2's hover clip.
        Play.Do("hover Game1", "wait 1.2", "leave Game1", "hover Game2", "wait 1.2");
        Assert.Contains("♪ Game1: game 1 hover", Play.Output(mark));
        Assert.DoesNotContain("game 2 hover", Play.Output(mark));

        // Confirming the exit with Yes sets the engine's quit request.
        Play.Do("click Exit", "click Yes");
        Assert.True(Engine.QuitRequested);
    }
}
