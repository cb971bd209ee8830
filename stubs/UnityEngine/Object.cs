// Stand-in for the Unity engine, not the engine: objects, components and the transform hierarchy,
// only as far as the scripts in src/ and the example host call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies the original's GameObject with its components and children into the scene.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            Component part = original as Component;
            GameObject source = part != null ? part.gameObject : original as GameObject;
            GameObject copy = source.Copy(null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            return part != null ? copy.components[source.components.IndexOf(part)] as T : copy as T;
        }

        /// <summary>
        /// Takes a GameObject and its children out of the scene; no script of theirs runs again.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gone = (GameObject)obj;
            gone.transform.parent = null;
            gone.SetActive(false);
            gone.Unlist();
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Every object of the loaded scene, children included; prefabs stay out of it.
        /// </summary>
        public static List<GameObject> all = new List<GameObject>();
        public string tag = "Untagged";
        public List<Component> components = new List<Component>();
        bool active = true;

        /// <summary>
        /// typeof(RectTransform) makes a UI object, as in Unity.
        /// </summary>
        public GameObject(string name, params Type[] parts)
        {
            this.name = name;
            Attach(parts.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            all.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The first active object of the scene with this name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(obj => obj.name == name && obj.activeInHierarchy);
        }

        /// <summary>
        /// Calls the method, public or not, on each script of this object that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName);
            }
        }

        /// <summary>
        /// The host's way to keep an object as a prefab: out of the scene until Instantiate copies it.
        /// </summary>
        public GameObject AsPrefab()
        {
            Unlist();
            return this;
        }

        /// <summary>
        /// The components of type T on the scene's active objects.
        /// </summary>
        public static List<T> Live<T>()
        {
            return all.Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<T>()).ToList();
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.components.Clear();
            foreach (Component part in components)
            {
                copy.Attach(part.Clone());
            }
            copy.transform.parent = parent;
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }

        internal void Unlist()
        {
            all.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.Unlist();
            }
        }

        Component Attach(Component part)
        {
            part.gameObject = this;
            components.Add(part);
            return part;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Runs one of the script's messages (Start, Update, a button's method...) if it has it.
        /// </summary>
        internal void Call(string method, params object[] args)
        {
            MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null)
            {
                found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    /// <summary>
    /// Position only: a child's position follows its parent by its localPosition.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public List<Transform> children = new List<Transform>();
        Transform up;

        /// <summary>
        /// Setting it keeps localPosition, so the child moves with its new parent.
        /// </summary>
        public Transform parent
        {
            get { return up; }
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return up == null ? localPosition : up.position + localPosition; }
            set { localPosition = up == null ? value : value - up.position; }
        }

        internal override Component Clone()
        {
            Transform copy = (Transform)base.Clone();
            copy.up = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
    }
}
