// Stand-in for the Unity engine, not the engine itself: objects, components and behaviours with
// the members that src/ calls. Frames, input and scenes come from Host (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object Clone() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Unity delays destruction until after the current Update loop, but this stub destroys at
        /// once. A destroyed component is only dropped from its object and gets no OnDestroy call,
        /// though Unity sends OnDestroy to a destroyed MonoBehaviour.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go && go != null) go.DestroyTree();
            else if (obj is Component c && c != null)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>Copies the object with its components and children; references inside the copy
        /// point at the copy.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = GameObject.Copy(original, map);
            foreach (Object o in map.Values)
            {
                for (Type t = o.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(o);
                        // Only fields holding a single Object or an Object array are remapped
                        // here. Unity also remaps references inside serialized lists, so a List
                        // field in the copy still points at the original's objects.
                        if (value is Object reference && map.TryGetValue(reference, out Object mapped)) f.SetValue(o, mapped);
                        else if (value is Object[] array)
                        {
                            var copied = (Object[])array.Clone();
                            for (int i = 0; i < copied.Length; i++)
                                if (copied[i] is not null && map.TryGetValue(copied[i], out Object m)) copied[i] = m;
                            f.SetValue(o, copied);
                        }
                    }
                }
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.parent = parent;
            copy.AwakeTree();
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool Live { get { return !destroyed && activeInHierarchy && !transform.root.gameObject.asset; } }

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent; turning an object on only sends Awake to
        /// behaviours in its tree that have not had it yet.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            AwakeTree();
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb && Live && !Host.building)
            {
                mb.awoken = true;
                mb.Call("Awake", null);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>Calls the named method on every behaviour of this object that has it; the host
        /// delivers physics contacts and animation events this way.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) mb.Call(methodName, value);
        }

        internal void AwakeTree()
        {
            if (!Live || Host.building) return;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
                {
                    mb.awoken = true;
                    mb.Call("Awake", null);
                }
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.AwakeTree();
        }

        internal void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken) mb.Call("OnDestroy", null);
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            transform.parent = null;
            all.Remove(this);
        }

        internal static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var go = (GameObject)original.Clone();
            go.components = new List<Component>();
            go.asset = false;
            all.Add(go);
            map[original] = go;
            foreach (Component c in original.components)
            {
                var copy = (Component)c.Clone();
                copy.go = go;
                copy.Copied();
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, map).transform.parent = go.transform;
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }

        /// <summary>After Instantiate: state of the copy that must not be shared with the original.</summary>
        internal virtual void Copied() { }

        /// <summary>The engine's own work on this component each frame.</summary>
        internal virtual void Tick(float deltaTime) { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: changing it sends no OnEnable or OnDisable, as Unity would.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void Copied() { awoken = started = false; }

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Schedule(methodName, time, -1); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Schedule(methodName, time, repeatRate); }

        public void CancelInvoke(string methodName)
        {
            Host.pending.RemoveAll(p => ReferenceEquals(p.owner, this) && p.name == methodName);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Find(methodName, 0).Invoke(this, null));
        }

        /// <summary>Runs the routine up to its first yield now; WaitForSeconds resumes it on scaled time.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            Host.pending.Add(new Host.Pending { owner = this, routine = routine, due = Host.now + wait });
        }

        void Schedule(string methodName, float time, float repeatRate)
        {
            MethodInfo method = Find(methodName, 0);
            if (method == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            Host.pending.Add(new Host.Pending { owner = this, name = methodName, method = method, due = Host.now + time, repeat = repeatRate });
        }

        internal MethodInfo Find(string methodName, int parameters)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == methodName && m.GetParameters().Length == parameters) return m;
            return null;
        }

        /// <summary>Calls a message by name if this class has it; its exceptions reach the caller.</summary>
        internal void Call(string methodName, object value)
        {
            MethodInfo withValue = value == null ? null : Find(methodName, 1);
            MethodInfo method = withValue ?? Find(methodName, 0);
            if (method != null) Call(method, withValue != null ? new[] { value } : null);
        }

        internal void Call(MethodInfo method, object[] args)
        {
            try { method.Invoke(this, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        internal Quaternion rotation = Quaternion.identity;
        /// <summary>
        /// A world position that is independent of the parent: moving or turning a parent leaves
        /// its children where they are, whereas in Unity children follow their parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal override void Copied()
        {
            parentTransform = null;
            children = new List<Transform>();
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform is not null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is not null) value.children.Add(this);
            }
        }

        public Transform root { get { return parentTransform is null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion turn = Quaternion.AngleAxis(eulers.y, Vector3.up) * Quaternion.AngleAxis(eulers.x, new Vector3(1, 0, 0))
                * Quaternion.AngleAxis(eulers.z, new Vector3(0, 0, 1));
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + (relativeTo == Space.World ? translation : rotation * translation);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            if (flat == 0 && d.y == 0) return;
            rotation = Quaternion.AngleAxis((float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), Vector3.up)
                * Quaternion.AngleAxis((float)(Math.Atan2(-d.y, flat) * 180 / Math.PI), new Vector3(1, 0, 0));
        }
    }
}
