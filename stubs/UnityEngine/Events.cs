// Stand-in of the Unity engine: UnityEvent, the pointer and drag handler interfaces, and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// This stub can only add and invoke listeners, whereas Unity's UnityEvent can also remove
    /// them.
    /// </summary>
    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
        internal UnityEvent Copy()
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy.listeners = new List<UnityAction>(listeners);
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Carries only the position, whereas Unity's PointerEventData also reports the button, delta
    /// and more.
    /// </summary>
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
    }

    public static class SceneManager
    {
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);

        internal static void RaiseLoaded(Scene scene)
        {
            foreach (Events.UnityAction<Scene, LoadSceneMode> handler in sceneLoaded?.GetInvocationList() ?? Array.Empty<Delegate>())
            {
                try { handler(scene, LoadSceneMode.Single); }
                catch (Exception e) { Engine.Report(e); }
            }
        }

        internal static void ClearHandlers() => sceneLoaded = null;
    }
}
