// Stand-in of the Unity engine: sprites, audio clips and sources, the animator, and the UI components.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    /// <summary>A blank placeholder picture with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A silent placeholder recording with a name and a length in seconds.</summary>
    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;
        bool playing;
        double startedAt;

        public bool isPlaying => playing && clip != null && !destroyed && gameObject.activeInHierarchy && Engine.Now < startedAt + clip.length - 1e-6;

        public void Play()
        {
            // An inactive object makes Play return silently in this stub, where Unity logs a
            // warning; each play is also printed to the engine output.
            if (clip == null || !gameObject.activeInHierarchy) return;
            playing = true;
            startedAt = Engine.Now;
            Engine.Print($"♪ {name}: {clip.name}" + (mute ? " (muted)" : ""));
        }

        public void Stop() => playing = false;

        internal override void OnStopped() => playing = false;
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Any parameter name is stored here, unlike Unity, which warns about a parameter its
        /// controller lacks.
        /// </summary>
        public void SetBool(string name, bool value) => values[name] = value;
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;
        public void SetInteger(string name, int value) => values[name] = value;
        /// <summary>The parameters that hold other than their default value.</summary>
        public IEnumerable<string> SetValues()
        {
            foreach (var pair in values)
                if (pair.Value is true) yield return pair.Key;
                else if (pair.Value is int i && i != 0) yield return pair.Key + "=" + i;
        }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool raycastTarget = true;
        public float alphaHitTestMinimumThreshold;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
