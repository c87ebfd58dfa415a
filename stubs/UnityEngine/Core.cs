// A stand-in for the Unity engine: objects, components and the transform tree, with only the
// members the scripts in src/ and the host example call. Written from those call sites.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = Owner(original);
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CopyTree(source, map);
            foreach (object o in map.Values.ToList())
            {
                // A field that points inside the copied hierarchy points at the copy; events start empty.
                for (Type t = o.GetType(); t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(o);
                        if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(o, mapped);
                        else if (v is UnityEventBase) f.SetValue(o, Activator.CreateInstance(v.GetType()));
                        else if (v is List<Transform> list) f.SetValue(o, list.Select(c => (Transform)map[c]).ToList());
                        else if (v is HashSet<string> set) f.SetValue(o, new HashSet<string>(set));
                    }
                }
            }
            copy.transform.parent = null;
            copy.name = source.name + "(Clone)";
            Engine.Wake(copy);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored in this stub, while Unity applies it to the copy.
            T copy = Instantiate(original);
            Owner(copy).transform.position = position;
            return copy;
        }

        static GameObject Owner(Object o)
        {
            return o as GameObject ?? ((Component)o).gameObject;
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = (GameObject)source.MemberwiseClone();
            map[source] = copy;
            copy.components = source.components.Select(c =>
            {
                Component cc = (Component)c.MemberwiseClone();
                if (cc is MonoBehaviour mb) mb.awoken = mb.started = false;
                map[c] = cc;
                return cc;
            }).ToList();
            Engine.Add(copy);
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, map);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // This stub accepts only a GameObject and removes it at the end of the frame, while
            // Unity's Destroy also takes a component.
            Engine.destroyed.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            AddComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) AddComponent(t);
            Engine.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// In this stub only the flag changes. Unity also calls OnEnable or OnDisable, and Awake on
        /// a first activation.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) b.Call(methodName, value);
        }

        /// <summary>The first active object of that name in the active scene, searched in creation order.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the script's own method of that name, private or public, if it has one.</summary>
        internal void Call(string methodName, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : args);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                // Setting the parent keeps localPosition, so the world position shifts with the
                // new parent. Unity's parent setter keeps the world position instead.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // The world position here is the parent's position plus localPosition, with the
            // parent's scale and rotation ignored. Unity applies both, so a flipped parent mirrors
            // its children there but not here.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) { return children[index]; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
