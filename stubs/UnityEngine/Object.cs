// Stand-in for the Unity engine, not Unity itself: the object model that the game's scripts use
// (objects, components, behaviours, lazy lookups and copies). Host.cs runs them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.objects.ToList())
            {
                if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
            }
            return null;
        }

        // Copies the object with its components and children; the copy sits at the root, at position.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.transform.position = position;
            Host.Refresh(copy);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            copy.active = original.activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            foreach (Component component in original.components.Skip(1))
            {
                Component c = (Component)component.MemberwiseClone();
                c.gameObject = copy;
                if (c is Behaviour b) b.awake = b.live = b.started = false;
                copy.components.Add(c);
            }
            for (int i = 0; i < original.transform.childCount; i++) Copy(original.transform.GetChild(i).gameObject, copy.transform);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            Host.Refresh(this);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(go => go.activeInHierarchy && go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        // Components on this object and its children, active objects only.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy) return;
            found.AddRange(t.GetComponents<T>());
            for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), found);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awake, live, started;

        public bool enabled { get { return isEnabled; } set { isEnabled = value; Host.Refresh(gameObject); } }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Schedule(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(p => p.target == this && p.method == methodName); }
    }
}
