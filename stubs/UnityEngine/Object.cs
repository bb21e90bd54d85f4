/*
 * Stand-in for the Unity engine (not Unity's code): objects, components and the transform tree.
 * A destroyed object compares equal to null and converts to false. Instantiate copies an object
 * tree deeply; the serialized fields of the copies that point into the copied tree point at the
 * copy. Every transform is a RectTransform; its screen position is its parent's plus its
 * anchoredPosition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DOTween")]

namespace UnityEngine
{
    public class Object
    {
        internal bool m_Destroyed;
        string m_Name = string.Empty;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // The copied root keeps the source's name here, while Unity appends "(Clone)" to the
            // name of the object it instantiates.
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            Clone(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component)
                    Serialization.CopyFields(pair.Key, pair.Value, map);
            return (T)map[original];
        }

        static void Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.m_Active = source.m_Active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.m_Components)
                if (!(c is Transform))
                    map[c] = copy.AddComponent(c.GetType());
            if (parent == null) PlayerLoop.AddRoot(copy.transform);
            else copy.transform.SetParent(parent, false);
            foreach (Transform child in source.transform.m_Children)
                Clone(child.gameObject, copy.transform, map);
        }

        /// <summary>
        /// Destruction happens at once here; Unity defers Destroy to the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                bool wasActive = go.activeInHierarchy;
                go.transform.SetParent(null, false);
                PlayerLoop.RemoveRoot(go.transform);
                go.DestroyTree(wasActive);
            }
            else obj.m_Destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Active = true;
        internal readonly bool m_IsAsset;

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false)
        {
            PlayerLoop.AddRoot(transform);
        }

        internal GameObject(string name, bool isAsset)
        {
            this.name = name;
            m_IsAsset = isAsset;
            transform = AddComponent<RectTransform>();
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_Active || m_Destroyed) return false;
                Transform parent = transform.m_Parent;
                return parent == null ? !m_IsAsset && PlayerLoop.IsRoot(transform) : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            List<Behaviour> before = ActiveBehaviours();
            m_Active = value;
            if (!value)
                foreach (Behaviour b in before)
                    PlayerLoop.SendMessage(b, "OnDisable");
        }

        List<Behaviour> ActiveBehaviours()
        {
            var list = new List<Behaviour>();
            if (activeInHierarchy) transform.Walk(t => t.gameObject.m_Active, t => list.AddRange(t.GetComponents<Behaviour>()));
            return list;
        }

        internal void DestroyTree(bool active)
        {
            foreach (Transform child in transform.m_Children.ToArray())
                child.gameObject.DestroyTree(active && child.gameObject.m_Active);
            foreach (Component c in m_Components)
            {
                if (active && c is Behaviour b && b.enabled) PlayerLoop.SendMessage(b, "OnDisable");
                if (c is MonoBehaviour m && m.m_Started) PlayerLoop.SendMessage(c, "OnDestroy");
                c.m_Destroyed = true;
            }
            m_Destroyed = true;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Nothing is called on the new component and RequireComponent is not honoured, whereas
        /// Unity runs Awake during AddComponent on an active object and adds required components
        /// first.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return m_Components.Find(c => type.IsInstanceOfType(c)); }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T found = default(T);
            transform.Walk(t => found == null && t.gameObject.activeInHierarchy, t => { if (found == null) found = t.GetComponent<T>(); });
            return found;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in m_Components.ToArray())
                PlayerLoop.SendMessage(c, methodName, value);
        }

        /// <summary>Finds an active object by name, or by a path whose last names are the object's and its parents'.</summary>
        public static GameObject Find(string name)
        {
            return PlayerLoop.Find(name, false);
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public void SendMessage(string methodName, object value = null) { m_GameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        /// <summary>
        /// Setting enabled only stores the flag; Unity sends OnEnable or OnDisable when it changes
        /// on an active object.
        /// </summary>
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo method = PlayerLoop.FindMethod(GetType(), methodName);
            return PlayerLoop.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(c => c.m_Owner == this && c.m_Name == methodName); }

        public void StopCoroutine(Coroutine routine) { PlayerLoop.StopCoroutines(c => c == routine); }

    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Vector3 m_LocalEuler;
        [SerializeField] Vector3 m_LocalScale = Vector3.one;

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }
        public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            if (m_Parent != null) m_Parent.m_Children.Remove(this);
            else PlayerLoop.RemoveRoot(this);
            m_Parent = parent;
            if (parent != null) parent.m_Children.Add(this);
            else if (!gameObject.m_IsAsset) PlayerLoop.AddRoot(this);
            if (worldPositionStays) position = world;
        }

        public Transform GetChild(int index) { return m_Children[index]; }
        public int GetSiblingIndex() { return m_Parent == null ? 0 : m_Parent.m_Children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (m_Parent == null) return;
            m_Parent.m_Children.Remove(this);
            m_Parent.m_Children.Insert(Math.Min(index, m_Parent.m_Children.Count), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.m_Children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        internal void Walk(Func<Transform, bool> enter, Action<Transform> visit)
        {
            if (!enter(this)) return;
            visit(this);
            foreach (Transform child in m_Children.ToArray()) child.Walk(enter, visit);
        }

        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        /// <summary>
        /// Parent rotation and scale are ignored here, while Unity's world position applies them.
        /// </summary>
        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
            set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
        }
        public Vector3 localEulerAngles { get { return Quaternion.Normalize(m_LocalEuler); } set { m_LocalEuler = value; } }
        /// <summary>
        /// World angles equal the local ones here; Unity combines them with the parents' rotations.
        /// </summary>
        public Vector3 eulerAngles { get { return localEulerAngles; } set { m_LocalEuler = value; } }
        public Quaternion localRotation { get { return Quaternion.Euler(m_LocalEuler); } set { m_LocalEuler = value.eulerAngles; } }
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        /// <summary>The raw angles a tween turns, beyond 360 included.</summary>
        internal Vector3 rawEuler { get { return m_LocalEuler; } set { m_LocalEuler = value; } }

        public void Rotate(Vector3 eulers) { m_LocalEuler += eulers; }
    }

    public sealed class RectTransform : Transform
    {
        [SerializeField] Vector2 m_SizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { m_SizeDelta = value; } }
        /// <summary>
        /// The rect assumes a centred pivot; in Unity its position depends on the RectTransform's
        /// pivot.
        /// </summary>
        public Rect rect { get { return new Rect(-m_SizeDelta.x / 2, -m_SizeDelta.y / 2, m_SizeDelta.x, m_SizeDelta.y); } }

        public void GetWorldCorners(Vector3[] corners)
        {
            Vector3 p = position, h = new Vector3(m_SizeDelta.x / 2, m_SizeDelta.y / 2, 0);
            corners[0] = new Vector3(p.x - h.x, p.y - h.y, p.z);
            corners[1] = new Vector3(p.x - h.x, p.y + h.y, p.z);
            corners[2] = new Vector3(p.x + h.x, p.y + h.y, p.z);
            corners[3] = new Vector3(p.x + h.x, p.y - h.y, p.z);
        }

        internal bool Contains(Vector2 screenPoint)
        {
            Vector2 d = screenPoint - (Vector2)position;
            return Math.Abs(d.x) <= m_SizeDelta.x / 2 && Math.Abs(d.y) <= m_SizeDelta.y / 2;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour m_Owner;
        internal string m_Name;
        internal IEnumerator m_Routine;
        internal float m_ResumeAt;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
