// Stand-in for the Unity engine: objects, components and their lifecycle, written from what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Clones the object with its children and components; references inside the copy point at the copy.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject clone = CloneTree(source, null, copies);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.eulerAngles = rotation.euler;
            foreach (KeyValuePair<object, object> pair in copies)
            {
                Component from = pair.Key as Component;
                if (from == null || from is Transform) continue;
                for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    // Every instance field is copied, private ones too, unless marked
                    // NonSerialized; Unity copies only serialized fields and leaves the others as
                    // a new instance has them.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        object value = field.GetValue(from);
                        object copy;
                        field.SetValue(pair.Value, value != null && copies.TryGetValue(value, out copy) ? copy : value);
                    }
                }
            }
            Host.Wake(clone);
            return (Object)copies[original];
        }

        static GameObject CloneTree(GameObject source, GameObject parent, Dictionary<object, object> copies)
        {
            GameObject clone = parent == null ? new GameObject(source.name) : Host.Child(parent, source.name);
            clone.tag = source.tag;
            clone.activeSelf = source.activeSelf;
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.eulerAngles = source.transform.eulerAngles;
            copies[source] = clone;
            copies[source.transform] = clone.transform;
            foreach (Component component in source.components)
            {
                if (component is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                copy.gameObject = clone;
                clone.components.Add(copy);
                copies[component] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, clone, copies);
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Host.destroys.Add(new KeyValuePair<Object, double>(obj, Host.time + t));
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        internal bool destroyed;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            components.Add(new Transform { gameObject = this });
            Host.objects.Add(this);
        }

        public string tag { get; set; }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return active; } internal set { active = value; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Activation can lead only to Awake; no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Host.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Host.Wake(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T) return (T)(object)component;
            }
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too; Unity by default skips components on inactive
            // objects.
            for (Transform at = transform; at != null; at = at.parent)
            {
                T found = at.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// Only an exact name matches; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.FindActive(go => go.name == name);
        }

        /// <summary>
        /// Any string works as a tag and a miss gives null; Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Host.FindActive(go => go.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 euler;

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            // The parent's position is simply added, with no rotation or scale; Unity applies the
            // parent's whole transform.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }

        public Vector3 right { get { return Rotate(new Vector3(1, 0, 0)); } }

        public void Translate(Vector3 translation)
        {
            position = position + Rotate(translation);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public Transform Find(string childName)
        {
            return children.Find(child => child.gameObject.name == childName);
        }

        static float Wrap(float angle)
        {
            return (angle % 360f + 360f) % 360f;
        }

        // Turns a local direction by z, then x, then y, as the engine orders Euler angles.
        Vector3 Rotate(Vector3 v)
        {
            double z = euler.z * Math.PI / 180, x = euler.x * Math.PI / 180, y = euler.y * Math.PI / 180;
            double ax = v.x * Math.Cos(z) - v.y * Math.Sin(z), ay = v.x * Math.Sin(z) + v.y * Math.Cos(z);
            double by = ay * Math.Cos(x) - v.z * Math.Sin(x), bz = ay * Math.Sin(x) + v.z * Math.Cos(x);
            return new Vector3((float)(ax * Math.Cos(y) + bz * Math.Sin(y)), (float)by, (float)(-ax * Math.Sin(y) + bz * Math.Cos(y)));
        }
    }
}
