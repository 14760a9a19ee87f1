// Stand-in for Unity: objects, components and behaviours, with the members the game's scripts
// call. Own code, written from those callers; not Unity's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is null ? destroyed : ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static GameObject Instantiate(GameObject original) => GameObject.Clone(original, null, true);
        public static GameObject Instantiate(GameObject original, Transform parent) => GameObject.Clone(original, parent, false);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = GameObject.Clone(original, null, false);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Takes effect at the end of the frame, or at the end of the frame t seconds later.
        public static void Destroy(Object obj, float t = 0f) => Engine.doomed.Add((obj, Engine.now + t));

        public static void DontDestroyOnLoad(Object target) =>
            ((target as GameObject) ?? ((Component)target).gameObject).kept = true;

        static IEnumerable<Object> Everything(bool includeInactive) =>
            GameObject.all.ToList().Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.Prepend<Object>(g));

        public static T FindObjectOfType<T>() where T : Object => Everything(false).OfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object =>
            Everything(includeInactive).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        // A scene asks for a UI object with typeof(RectTransform), which takes the Transform's place.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            all.Add(this);
            transform = typeof(RectTransform).IsAssignableFrom(components.FirstOrDefault()) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
        }

        public bool activeInHierarchy =>
            !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Refresh(this);
        }

        // The scene side adds components; their Awake waits until the next frame, as after a scene load.
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        /// <summary>
        /// Unlike Unity, where AddComponent on an active object runs Awake and OnEnable before it
        /// returns.
        /// </summary>
        Component AddComponent(Type type) => Attach((Component)Activator.CreateInstance(type, true));

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject g, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !g.activeInHierarchy) return;
            found.AddRange(g.components.OfType<T>());
            foreach (Transform child in g.transform.children) Collect(child.gameObject, includeInactive, found);
        }

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>
        /// Matches the whole name only; Unity also reads a name with '/' as a path down the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal static GameObject Clone(GameObject original, Transform parent, bool keepWorldPose)
        {
            GameObject copy = CloneTree(original, parent);
            copy.name = original.name + "(Clone)";
            if (keepWorldPose)
            {
                copy.transform.position = original.transform.position;
                copy.transform.rotation = original.transform.rotation;
            }
            Engine.Refresh(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                Component clone = copy.Attach(component.CloneFor());
                if (clone is Transform t) copy.transform = t;
            }
            copy.transform.Attach(parent);
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        // A copy for a clone: the stand-in's own components keep all their state, a script keeps its
        // public and [SerializeField] fields, as a prefab would.
        internal Component CloneFor()
        {
            Component copy = (Component)Activator.CreateInstance(GetType(), true);
            for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
            {
                bool own = type.Assembly == typeof(Component).Assembly;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (own || field.IsPublic || field.IsDefined(typeof(SerializeField))) field.SetValue(copy, field.GetValue(this));
                }
            }
            copy.Cloned();
            return copy;
        }

        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get => isEnabled;
            set { isEnabled = value; Refresh(); }
        }

        internal override void Cloned() => awoken = started = live = false;

        // Brings the messages up to date with the object's state: Awake once when first active,
        // OnEnable and OnDisable as it goes live or not; deactivation stops coroutines, and
        // destruction its Invokes too.
        internal void Refresh()
        {
            bool active = !destroyed && gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (!active) Engine.Stop(this);
            bool on = active && isEnabled;
            if (on != live)
            {
                live = on;
                Send(on ? "OnEnable" : "OnDisable");
            }
        }

        internal void Send(string message, object argument = null) => Call(Engine.Method(GetType(), message), argument);

        internal void Call(MethodInfo method, object argument = null)
        {
            if (method == null) return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Debug.LogError(e.InnerException);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);

        // Calls the named method, private ones too, after time seconds.
        public void Invoke(string methodName, float time)
        {
            MethodInfo method = Engine.Method(GetType(), methodName);
            if (method == null)
            {
                Debug.LogError($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called.");
                return;
            }
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, at = Engine.now + time, frame = Engine.frame });
        }

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method.Name == methodName);

        public void StopAllCoroutines() => Engine.Stop(this);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            // Runs at once up to its first yield.
            coroutine.Advance();
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal long frame;
        internal double until;
        internal bool done;

        internal void Advance()
        {
            frame = Engine.frame;
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                done = true;
            }
            if (!done && routine.Current is WaitForSeconds wait) until = Engine.now + wait.seconds;
        }

        // Never resumes in the frame it yielded.
        internal bool Ready() => frame < Engine.frame && routine.Current switch
        {
            WaitForSeconds _ => Engine.Due(until),
            WaitUntil wait => wait.predicate(),
            Coroutine inner => inner.done,
            _ => true,
        };
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The text is dropped here; Unity's HeaderAttribute keeps it in its header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }
}
