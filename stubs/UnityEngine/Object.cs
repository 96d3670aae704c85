// Plain stand-in for the Unity engine (UnityEngine): objects, components, transforms and Instantiate.
// Only the members the game's scripts call, plus the few the host (example/) needs. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>
        /// Unity also overloads == so that a destroyed object equals null; this stub does not, so
        /// only this bool test sees destruction here.
        /// </summary>
        public static implicit operator bool(Object o) => o is object && !o.destroyed && !(o is Component c && c.gameObject.destroyed);

        /// <summary>
        /// This stub copies only GameObject originals, whereas Unity also takes a component and
        /// returns its copy; and it copies every instance field, private ones included, where Unity
        /// copies only serialized fields.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original as GameObject, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (var f in Fields(from.GetType()))
                        f.SetValue(pair.Value, Map(f.GetValue(from), map));
            return copy as T;
        }

        static GameObject Clone(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(from.name) { tag = from.tag, activeSelf = from.activeSelf };
            go.transform.parent = parent;
            go.transform.localPosition = from.transform.localPosition;
            go.transform.rotation = from.transform.rotation;
            map[from] = go;
            map[from.transform] = go.transform;
            foreach (var c in from.components)
                map[c] = go.AddComponent(c.GetType());
            foreach (var child in from.transform.children)
                Clone(child.gameObject, go.transform, map);
            return go;
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy))
                return copy;
            if (!(value is Array a))
                return value;
            var array = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++)
                array.SetValue(Map(a.GetValue(i), map), i);
            return array;
        }

        static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();

        // The fields a copy takes: those of the component's own classes, not the engine's bookkeeping in Component.
        static List<FieldInfo> Fields(Type type)
        {
            if (!fields.TryGetValue(type, out var list))
            {
                list = new List<FieldInfo>();
                for (var t = type; t != typeof(Component); t = t.BaseType)
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                fields[type] = list;
            }
            return list;
        }

        /// <summary>
        /// Unity removes just the component and destroys at the end of the frame; this stub removes
        /// the whole GameObject at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go == null || go.destroyed)
                return;
            foreach (var child in go.transform.children.ToList())
                Destroy(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            Engine.objects.Remove(go);
        }

        public static void DontDestroyOnLoad(Object obj) => Engine.Root(obj as GameObject ?? ((Component)obj).gameObject).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>() => GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent == null ? default : transform.parent.gameObject.GetComponentInParent<T>());

        static GameObject First(Func<GameObject, bool> match) => Engine.Scene().FirstOrDefault(g => g.activeInHierarchy && match(g));
        public static GameObject Find(string name) => First(g => g.name == name);
        public static GameObject FindWithTag(string tag) => First(g => g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, null, routine);
        public void StartCoroutine(string methodName) =>
            Engine.Run(this, methodName, (IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
        public void StopCoroutine(string methodName) => Engine.routines.RemoveAll(r => r.owner == this && r.name == methodName);
        public void Invoke(string methodName, float time) => Engine.Run(this, "Invoke", Engine.Delay(this, methodName, time));
        public void CancelInvoke() => Engine.routines.RemoveAll(r => r.owner == this && r.name == "Invoke");
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
        public Vector3 position
        {
            // Parent rotation and scale are ignored here, unlike Unity, which rotates and scales
            // localPosition into world space.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
    }
}
