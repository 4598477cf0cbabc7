// Stand-in for the Unity engine, written from the game's calls: objects, components and the hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Alive => true;

        // A destroyed object equals null and tests false.
        public static bool operator ==(Object a, Object b) =>
            a is null || !a.Alive ? b is null || !b.Alive : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && o.Alive;

        /// <summary>The object goes, with its children, at the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g) SceneManager.doomed.Add(g);
        }

        /// <summary>The object goes now, with its children, as when deleted in the editor.</summary>
        public static void DestroyImmediate(Object o)
        {
            var g = (GameObject)o;
            foreach (Transform child in g.transform.children.ToList()) DestroyImmediate(child.gameObject);
            g.transform.parent = null;
            g.destroyed = true;
            SceneManager.objects.Remove(g);
        }

        /// <summary>Copies the component's object, as a root, and gives back the copy's component.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            GameObject source = original.gameObject, copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.activeSelf = source.activeSelf;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy.GetComponent<T>();
        }

        /// <summary>The object's root is kept when another scene opens.</summary>
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept, activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        internal override bool Alive => !destroyed;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method of that name on each script of the object, private ones too;
        /// one written without a parameter is called without the value.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
        }

        public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => SceneManager.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool Alive => gameObject.Alive;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        /// <summary>Calls the method by name after the delay, unless the object has gone.</summary>
        public void Invoke(string methodName, float time) =>
            SceneManager.Wait(this, time, () => { Call(methodName); return null; });

        /// <summary>Runs the routine up to its first yield now, and on after each wait.</summary>
        public void StartCoroutine(IEnumerator routine) => SceneManager.Resume(this, routine);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        /// <summary>World position: a parent does not carry its children.</summary>
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Quaternion localRotation { get => rotation; set => rotation = value; }

        public Vector3 eulerAngles => rotation.eulerAngles;

        public Vector3 forward
        {
            get
            {
                float x = rotation.eulerAngles.x * Mathf.Deg2Rad, y = rotation.eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(Mathf.Cos(x) * Mathf.Sin(y), -Mathf.Sin(x), Mathf.Cos(x) * Mathf.Cos(y));
            }
        }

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

        public int childCount => children.Count;

        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList()) child.parent = null;
        }
    }
}
