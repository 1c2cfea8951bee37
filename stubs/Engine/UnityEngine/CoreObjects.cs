// Stand-in for UnityEngine's object model (engine not available here): Object, GameObject, Component,
// Behaviour, MonoBehaviour, with lifecycle messages found by reflection and blank placeholders for missing art.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [Flags]
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        public string name { get; set; }
        public HideFlags hideFlags { get; set; }
        internal bool destroyed;

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives the bare name. Unity's ToString adds the type in parentheses after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        /// <summary>
        /// The worldPositionStays argument is ignored, so the clone always keeps its local position
        /// under the parent. Unity keeps the world position when the argument is true.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static Object Instantiate(Object original) { return Instantiate(original, null); }

        public static Object Instantiate(Object original, Transform parent)
        {
            if (original is Component c)
            {
                var clone = (GameObject)Instantiate(c.gameObject, parent);
                // Returns the clone's first live component of that type. If the object holds two
                // components of the same type, the result can be the copy of the other one, where
                // Unity returns the copy of the component passed.
                return clone.FindComponent(c.GetType());
            }
            if (original is GameObject go) return go.Clone(parent);
            var copy = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, copy, typeof(Object), null);
            copy.name = original.name;
            return copy;
        }

        /// <summary>
        /// The delay t is ignored. Unity destroys the object only after t seconds.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) { if (!ReferenceEquals(obj, null)) Frames.pendingDestroys.Add(obj); }
        public static void DestroyImmediate(Object obj) { Frames.DestroyNow(obj); }
        /// <summary>
        /// Does nothing in this stub. Unity keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>
        /// Copies what Unity serializes: data fields of the engine's own types, and the public or
        /// [SerializeField] data fields of the game's; events, signals and other runtime objects
        /// stay the clone's own.
        /// </summary>
        internal static void CopyFields(object from, object to, Type stop, Dictionary<Object, Object> remap)
        {
            for (var t = from.GetType(); t != null && t != stop; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsNotSerialized && IsData(f.FieldType) && (t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField), true)))
                        f.SetValue(to, Remap(f.GetValue(from), remap));
        }

        static bool IsData(Type type)
        {
            if (type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)) return true;
            if (type.IsArray) return IsData(type.GetElementType());
            return typeof(IList).IsAssignableFrom(type) && type.IsGenericType && IsData(type.GetGenericArguments()[0]);
        }

        static object Remap(object value, Dictionary<Object, Object> remap)
        {
            if (remap == null || value == null) return value;
            if (value is Object o) return remap.TryGetValue(o, out var r) ? r : value;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), remap), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, remap));
                return copy;
            }
            return value;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isPrefab;
        string tagValue = "Untagged";

        /// <summary>A blank stand-in for a prefab or scene object that has no art here.</summary>
        public bool IsPlaceholder { get; internal set; }
        public int layer { get; set; }
        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public string tag { get { return tagValue; } set { tagValue = value; } }
        public bool CompareTag(string t) { return tagValue == t; }

        public bool activeInHierarchy
        {
            get { return !destroyed && !isPrefab && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            // Every new object gets a RectTransform here. Unity's new GameObject has a plain
            // Transform.
            var t = new RectTransform();
            t.gameObjectValue = this;
            components.Add(t);
            Frames.roots.Add(this);
        }

        internal static GameObject Placeholder(string name, Transform parent, bool prefab)
        {
            var go = new GameObject(name) { IsPlaceholder = true, isPrefab = prefab };
            // Missing art fills the screen, so a list inside it has room for its entries.
            ((RectTransform)go.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
            if (prefab) Frames.roots.Remove(go);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (r != null && FindComponent(r) == null) AddComponent(r);
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectValue = this;
            components.Add(c);
            if (IsPlaceholder) Placeholders.Fill(c);
            if (c is MonoBehaviour mb) Frames.behaviours.Add(mb);
            if (activeInHierarchy) Frames.Wake(c);
            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (var c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            var c = FindComponent(type);
            // Unity returns null for a missing component. Here a placeholder instead gets a
            // concrete component of that type added, and that component is returned.
            if (c == null && IsPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) c = AddComponent(type);
            return c;
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = (T)(object)FindComponent(typeof(T));
            return component != null;
        }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        /// <summary>On a placeholder, a concrete component found nowhere below is added to it, as GetComponent does.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var found = GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
            return found == null && IsPlaceholder ? GetComponent<T>() : found;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, found);
        }

        /// <summary>
        /// Inactive objects are searched too. Unity's GetComponentInParent without arguments skips
        /// components on inactive objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.FindComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) Frames.Activation(this, !was);
        }

        public static GameObject Find(string name)
        {
            // When nothing matches, a new placeholder root is made and returned. Unity returns
            // null.
            return Frames.Search(go => go.name == name || go.Path().EndsWith("/" + name)) ?? Placeholder(name, null, false);
        }

        public static GameObject FindWithTag(string tag)
        {
            // With no match, a new placeholder carrying a Canvas is returned. Unity returns null.
            return Frames.Search(go => go.tagValue == tag) ?? Fresh(tag);
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        /// <summary>A tagged scene object stands in as a UI root too, so it carries a Canvas.</summary>
        static GameObject Fresh(string tag)
        {
            var go = Placeholder(tag, null, false);
            go.tag = tag;
            go.AddComponent<Canvas>();
            return go;
        }

        internal string Path() { return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name; }

        internal GameObject Clone(Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var clone = CloneShape(this, map);
            clone.name = name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, pair.Value, typeof(Component), map);
            if (parent != null) clone.transform.SetParent(parent, false);
            if (clone.activeInHierarchy) Frames.Activation(clone, true);
            return clone;
        }

        static GameObject CloneShape(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { IsPlaceholder = source.IsPlaceholder, tagValue = source.tagValue, activeSelfValue = source.activeSelfValue, layer = source.layer };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObjectValue = go;
                go.components.Add(copy);
                if (copy is MonoBehaviour mb) Frames.behaviours.Add(mb);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
                CloneShape(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectValue;
        internal bool awoken, started;

        public GameObject gameObject { get { return gameObjectValue; } }
        public Transform transform { get { return gameObjectValue.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public bool TryGetComponent<T>(out T component) { return gameObject.TryGetComponent(out component); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (gameObject.activeInHierarchy && awoken) Frames.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            Frames.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }

        public void StopAllCoroutines()
        {
            foreach (var co in Frames.coroutines) if (co.owner == this) co.done = true;
        }

        /// <summary>
        /// Runs as a coroutine here, so StopAllCoroutines also cancels a pending Invoke. In Unity
        /// only CancelInvoke does that.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            StartCoroutine(InvokeLater(methodName, time));
        }

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Frames.Send(this, methodName);
        }
    }

    /// <summary>Fills a placeholder's serialized fields the way a wired prefab would have them.</summary>
    static class Placeholders
    {
        const int Copies = 3;

        internal static void Fill(Component c)
        {
            if (Depth(c.transform) > 12) return;
            for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) || f.IsInitOnly) continue;
                    // A size the game's prefab would set, such as a list item's, is that of a new UI element.
                    if (f.FieldType == typeof(Vector2) && t.Assembly != typeof(Object).Assembly && (Vector2)f.GetValue(c) == Vector2.zero) f.SetValue(c, new Vector2(100, 100));
                    if (f.GetValue(c) != null) continue;
                    var value = Make(f.FieldType, f.Name, c.transform);
                    if (value != null) f.SetValue(c, value);
                }
        }

        static int Depth(Transform t) { int d = 0; for (; t != null; t = t.parent) d++; return d; }

        static object Make(Type type, string name, Transform parent)
        {
            if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
            {
                var array = Array.CreateInstance(type.GetElementType(), Copies);
                for (int i = 0; i < Copies; i++) array.SetValue(Make(type.GetElementType(), name + "[" + i + "]", parent), i);
                return array;
            }
            var item = ListItem(type);
            if (item != null && typeof(Object).IsAssignableFrom(item) && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var list = (IList)Activator.CreateInstance(type);
                for (int i = 0; i < Copies; i++) list.Add(Make(item, name + "[" + i + "]", parent));
                return list;
            }
            if (!typeof(Object).IsAssignableFrom(type) || type.IsAbstract) return null;
            if (type == typeof(GameObject)) return GameObject.Placeholder(name, parent, false);
            if (typeof(Component).IsAssignableFrom(type)) return GameObject.Placeholder(name, parent, false).GetComponent(type);
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        static Type ListItem(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
            return null;
        }
    }
}
