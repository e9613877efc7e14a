// Test helper: runs the host as a user would, with its printed trace captured, the data folder in a
// temporary directory and the licence server's stand-in started on a free port behind http_proxy.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static readonly StringWriter output = new StringWriter();
    static readonly StringBuilder serverOutput = new StringBuilder();

    static Play()
    {
        Engine.DataPath = Path.Combine(Path.GetTempPath(), "listening-games-tests-" + Environment.ProcessId);
        Engine.Out = output;
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "stubs"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
        var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
        var server = Process.Start(new ProcessStartInfo("dotnet", new[] { Path.Combine(root, "stubs/LicenseServer/bin", configuration, "net10.0/LicenseServer.dll"), port.ToString() })
        { RedirectStandardOutput = true });
        var sink = serverOutput;
        server.OutputDataReceived += (_, e) => { lock (sink) sink.AppendLine(e.Data); };
        server.BeginOutputReadLine();
        var dataPath = Engine.DataPath;
        AppDomain.CurrentDomain.ProcessExit += (_, _) =>
        {
            server.Kill();
            if (Directory.Exists(dataPath)) Directory.Delete(dataPath, true);
        };
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        for (int i = 0; i < 600 && !ServerOutput.Contains("licence server on"); i++) System.Threading.Thread.Sleep(50);
    }

    public static string KeyFile => Path.Combine(Application.persistentDataPath, "prefs.data");

    /// <summary>A new run of the host at that scene.</summary>
    public static void Start(string scene, int seed = 1)
    {
        output.GetStringBuilder().Clear();
        Directory.Delete(Application.persistentDataPath, true);
        Host.Start(scene, seed);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Host.Execute(command);
    }

    /// <summary>What the host printed since the run started, or since <paramref name="from"/>.</summary>
    public static string Output(int from = 0) => output.ToString().Substring(from);
    public static int Mark => output.ToString().Length;

    /// <summary>Plays frames until the condition holds; false if it does not within the time.</summary>
    public static bool Until(Func<bool> condition, double seconds = 60)
    {
        for (var end = Engine.Now + seconds; Engine.Now < end; Engine.Frame())
            if (condition()) return true;
        return condition();
    }

    /// <summary>Plays frames until a new sound plays from that source, and gives its clip's name.</summary>
    public static string NextSound(string source, double seconds = 60, int mark = -1)
    {
        if (mark < 0) mark = Mark;
        string prefix = "♪ " + source + ": ";
        Until(() => Output(mark).Contains(prefix), seconds);
        var line = Output(mark).Split('\n').First(l => l.Contains(prefix));
        return line.Substring(line.IndexOf(prefix) + prefix.Length).Replace(" (muted)", "").Trim();
    }

    public static string ServerOutput { get { lock (serverOutput) return serverOutput.ToString(); } }

    public static GameObject Obj(string name) => Host.Find(name);
    /// <summary>The last object of that name, shown or not.</summary>
    public static GameObject Any(string name) => Engine.AllObjects().Last(g => g.name == name);
    public static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    public static bool Shows(string name) => Engine.AllObjects().Any(g => g.name == name && g.activeInHierarchy && g.GetComponent<UnityEngine.UI.Image>() is { enabled: true });
}
