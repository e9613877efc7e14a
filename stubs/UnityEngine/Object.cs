// Stand-in of the Unity engine: objects, game objects, components and assets, with the engine's
// "a destroyed object equals null", Destroy, Instantiate and the Find calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        public static void Destroy(Object obj)
        {
            // Destruction happens at once in this stub, so the object reads as null straight
            // after, whereas Unity delays Destroy until the end of the current frame.
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Component c && !IsNull(c)) c.gameObject.RemoveComponent(c);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // Any object or component marks its root as kept here, while Unity honours
            // DontDestroyOnLoad only for root objects and warns otherwise.
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        /// <summary>Copies the original's game object with its components and children.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<object, object>();
            var copy = CopyTree(source, map, parent);
            copy.name = source.name + "(Clone)";
            // The rotation argument is ignored in this stub, unlike Unity, which applies it to the
            // copy.
            copy.transform.position = position;
            foreach (var pair in map.ToList())
                if (pair.Value is Component c) RemapFields(c, map);
            Engine.Activate(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            if (parent != null) copy.transform.SetParent(parent);
            copy.SetActiveQuietly(source.activeSelf);
            map[source] = copy;
            var rect = (RectTransform)copy.transform;
            var from = (RectTransform)source.transform;
            rect.localPosition = from.localPosition; rect.localScale = from.localScale; rect.sizeDelta = from.sizeDelta;
            rect.anchorMin = from.anchorMin; rect.anchorMax = from.anchorMax;
            map[from] = rect;
            foreach (var c in source.components.Skip(1))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.ResetEngineState(copy);
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, map, copy.transform);
            return copy;
        }

        static void RemapFields(Component c, Dictionary<object, object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = f.GetValue(c);
                    if (value == null) continue;
                    if (map.TryGetValue(value, out var mapped)) f.SetValue(c, mapped);
                    else if (value is UnityEvent e) f.SetValue(c, e.Copy());
                }
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && !prefab && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal void SetActiveQuietly(bool value) => active = value;

        public void SetActive(bool value)
        {
            if (value == active || destroyed) return;
            bool wasActive = activeInHierarchy;
            if (!value && wasActive) Engine.Deactivate(this);
            active = value;
            // Turning a canvas object on or off prints its name with on or off to the engine
            // output, which Unity does not do.
            if (GetComponent<Canvas>() != null && activeInHierarchy != wasActive) Engine.Print(name + (value ? " on" : " off"));
            if (value && activeInHierarchy) Engine.Activate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var needed in r.types)
                    if (GetComponent(needed) == null) AddComponent(needed);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Engine.InitSerializedFields(c);
            components.Add(c);
            if (!Engine.building && activeInHierarchy) Engine.Activate(this);
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b && b.live) Engine.Disable(b);
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) Engine.Deactivate(this);
            foreach (var child in transform.children.ToList()) child.gameObject.DestroyNow();
            destroyed = true;
            foreach (var c in components) c.destroyed = true;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Engine.roots.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        internal virtual void ResetEngineState(GameObject owner) { gameObject = owner; destroyed = false; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            Engine.Subtree(gameObject).Where(g => g.activeInHierarchy).SelectMany(g => g.components.Where(c => !c.destroyed).OfType<T>()).ToArray();
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // World position here is the parent's position plus the local one, ignoring parent
            // scale and rotation, which Unity's Transform applies.
            get => (parent == null ? Vector3.zero : parent.position) + localPosition;
            set => localPosition = value - (parent == null ? Vector3.zero : parent.position);
        }

        public void SetParent(Transform newParent)
        {
            var world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Engine.roots.Add(gameObject);
            position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchorMin, anchorMax;
        /// <summary>
        /// The rectangle is always centred with size sizeDelta, ignoring pivot and anchor spread,
        /// whereas Unity's rect takes both into account.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!value && live) Engine.Disable(this);
                else if (value && awoken && gameObject.activeInHierarchy) Engine.Enable(this);
            }
        }

        internal override void ResetEngineState(GameObject owner)
        {
            base.ResetEngineState(owner);
            awoken = started = live = false;
        }

        /// <summary>Called by the engine when the behaviour stops being active and enabled.</summary>
        internal virtual void OnStopped() { }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Engine.Error($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void StopAllCoroutines() => Engine.StopCoroutines(this);

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            // Unity leaves a new instance's name empty; this stub names it after its type.
            asset.name = typeof(T).Name;
            Engine.InitSerializedFields(asset);
            return asset;
        }
    }
}
