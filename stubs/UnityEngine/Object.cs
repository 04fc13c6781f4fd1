// Stand-in for the Unity engine (UnityEngine): the object, component and transform types that the
// game's scripts call, with Unity's life cycle driven by Player.cs. Not Unity's code; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        public override string ToString() { return name; }

        /// <summary>
        /// Only GameObjects can be copied, since any other Object fails the cast; Unity copies
        /// components too.
        /// </summary>
        public static Object Instantiate(Object original) { return Player.Clone((GameObject)original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Player.Clone((GameObject)original, position, rotation); }
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        /// <summary>
        /// A component passed here is ignored, where Unity would remove it.
        /// </summary>
        public static void Destroy(Object obj, float t) { Player.Destroy(obj as GameObject, t); }
        public static Object FindObjectOfType(Type type) { return Player.Components().FirstOrDefault(type.IsInstanceOfType); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, destroyed, prefab;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Player.roots.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Player.Wake(this, false);
            else if (was && !activeInHierarchy) Player.Purge();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity on an active object, no Awake or OnEnable is sent here, so a script
            // added at run time does nothing until something wakes it.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return Player.Tree(this).Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// Matches the whole name only; Unity also reads a name containing "/" as a path.
        /// </summary>
        public static GameObject Find(string name) { return Player.Objects().FirstOrDefault(g => g.name == name); }
        /// <summary>
        /// Any tag gives null when unmatched; Unity throws for an undefined tag.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Player.Objects().FirstOrDefault(g => g.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                var m = this as MonoBehaviour;
                // Only enabling sends anything; unlike Unity, disabling sends no OnDisable.
                if (value && m != null && m.awake && gameObject.activeInHierarchy) Player.Send(m, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;
        public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }
        public void CancelInvoke(string methodName) { Player.CancelInvoke(this, methodName); }
        public bool IsInvoking(string methodName) { return Player.IsInvoking(this, methodName); }
        public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }
        public void StopAllCoroutines() { Player.StopCoroutines(this); }
        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Parent rotation and scale are ignored here, where Unity applies both to the offset.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 forward { get { return rotation.forward; } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Setting it keeps the local position, so a child moves with its new parent.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else Player.roots.Remove(gameObject);
                // Unity keeps the world position by default instead.
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else Player.roots.Add(gameObject);
            }
        }
    }
}
