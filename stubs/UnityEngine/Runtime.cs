// Stand-in of the Unity engine: time, randomness, the Resources store, the application and device
// queries, input, screen and camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static void InitState(int seed) => generator = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Resources
    {
        static readonly List<(string path, Object asset)> store = new List<(string, Object)>();

        /// <summary>Puts an asset in the store at a path such as "Words/cat" (the host fills it).</summary>
        public static void Add(string path, Object asset) => store.Add((path, asset));

        public static T Load<T>(string path) where T : Object =>
            store.Where(e => e.path == path).Select(e => e.asset).OfType<T>().FirstOrDefault();

        public static T[] LoadAll<T>(string path) where T : Object =>
            store.Where(e => Path.GetDirectoryName(e.path) == path).Select(e => e.asset).OfType<T>().ToArray();
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; }
        }

        public static NetworkReachability internetReachability =>
            NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.QuitRequested = true;
        }

        /// <summary>
        /// The URL is only printed here; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Engine.Print("open " + url);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier =>
            new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" }.Where(File.Exists).Select(p => File.ReadAllText(p).Trim()).FirstOrDefault()
            ?? Environment.MachineName;

        public static string operatingSystem => RuntimeInformation.OSDescription;
    }

    public sealed class Event
    {
        public bool capsLock;
        public static Event current => new Event { capsLock = Engine.CapsLock };
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.MousePosition;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 size, whereas Unity reports the actual screen.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    /// <summary>The main camera: its world space is the screen's.</summary>
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            // Only world position and sizeDelta are used, ignoring camera, pivot and scale, which
            // Unity's version accounts for.
            var p = rect.position;
            return Math.Abs(screenPoint.x - p.x) <= rect.sizeDelta.x / 2 && Math.Abs(screenPoint.y - p.y) <= rect.sizeDelta.y / 2;
        }
    }
}
