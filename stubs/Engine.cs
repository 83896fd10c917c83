// Stand-in for the Unity engine's object model (Unity 3 API), written from the game's calls: game objects
// with their own active flags, components, the script lifecycle, messages, coroutines and a frame step
// (Engine) for the host and the tests. Nothing is drawn and there is no physics: the host sends the
// messages that touches and triggers would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        bool isActive = true;

        public string name;
        public string tag;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        /// <summary>
        /// The object's own flag, as in Unity 3: an active child of an inactive parent still runs.
        /// </summary>
        public bool active
        {
            get { return isActive; }
            set
            {
                if (isActive == value) return;
                isActive = value;
                if (Engine.loading) return;
                if (value)
                {
                    Enable(false);
                    return;
                }
                foreach (MonoBehaviour b in Behaviours()) b.Call("OnDisable");
                Engine.StopCoroutines(this);
            }
        }

        /// <summary>
        /// Awake once per script, then OnEnable; fresh only runs the scripts that have not woken yet.
        /// </summary>
        internal void Enable(bool fresh)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (fresh && b.awoken) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
                b.Call("OnEnable");
            }
        }

        internal MonoBehaviour[] Behaviours()
        {
            return components.OfType<MonoBehaviour>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (isActive && !Engine.loading) Enable(true);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// This object and its descendants, depth first; inactive ones only when asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            if (!isActive && !includeInactive) return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        /// <summary>
        /// Descendants first, the object itself last.
        /// </summary>
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(state);
            active = state;
        }

        /// <summary>
        /// Calls the method of that name on each script of an active object, with value when it takes one parameter.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!isActive) return;
            bool received = false;
            foreach (MonoBehaviour b in Behaviours())
            {
                MethodInfo method = Engine.Method(b.GetType(), methodName);
                if (method == null) continue;
                received = true;
                object[] args = method.GetParameters().Length == 1 ? new[] { value } : null;
                method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// An active object by name, or by path ("Music/UI_box_open").
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            return all.FirstOrDefault(go => go.isActive && go.transform.Matches(names));
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void Call(string message)
        {
            MethodInfo method = Engine.Method(GetType(), message);
            if (method != null && method.GetParameters().Length == 0)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        /// <summary>
        /// Runs at once up to the first yield, then once a frame after Update.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Keeps the local values; the parent's scale is left out of the chain.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public int GetChildCount() { return children.Count; }
        public Transform GetChild(int index) { return children[index]; }
        public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }

        public void RotateAroundLocal(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AroundAxis(angle, axis);
        }

        internal bool Matches(string[] path)
        {
            Transform t = this;
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.gameObject.name != path[i]) return false;
            return true;
        }
    }

    /// <summary>
    /// The frame loop that the engine runs, for the host and the tests.
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wakeTime;
            public int frame;
        }

        internal static bool loading;
        internal static List<Action> nextFrame = new List<Action>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Builds a scene as a scene file would: no script runs until it is all there, then the active
        /// objects wake in the order they were made.
        /// </summary>
        public static void Load(Action build)
        {
            loading = true;
            build();
            loading = false;
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.active) go.Enable(true);
        }

        /// <summary>
        /// One frame of the given real length: Start and Update, coroutines, then OnGUI.
        /// </summary>
        public static void Step(float realSeconds)
        {
            Time.deltaTime = realSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += realSeconds;
            Time.frameCount++;

            Action[] due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in due) action();

            foreach (MonoBehaviour b in Running())
            {
                if (!b.gameObject.active) continue;
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
                b.Call("Update");
            }

            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && r.frame < Time.frameCount && Time.time >= r.wakeTime) Resume(r);

            GUI.labels.Clear();
            foreach (MonoBehaviour b in Running())
                if (b.gameObject.active) b.Call("OnGUI");
        }

        /// <summary>
        /// Forgets every object and sets time, Random's seed, PlayerPrefs and the sign-in back, for tests.
        /// </summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            routines.Clear();
            nextFrame.Clear();
            GUI.labels.Clear();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Random.seed = 0;
            PlayerPrefs.values.Clear();
            Application.quitRequested = false;
            Social.refuse = false;
        }

        /// <summary>
        /// The components of type T on active objects, in the order the objects were made.
        /// </summary>
        public static IEnumerable<T> Active<T>() where T : Component
        {
            return GameObject.all.Where(go => go.active).SelectMany(go => go.components.OfType<T>());
        }

        static MonoBehaviour[] Running()
        {
            return Active<MonoBehaviour>().ToArray();
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name);
                methods[key] = method;
            }
            return method;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        internal static void StopCoroutines(GameObject go)
        {
            routines.RemoveAll(r => r.owner.gameObject == go);
        }

        /// <summary>
        /// WaitForSeconds waits in game time; any other yield waits one frame.
        /// </summary>
        static void Resume(Routine r)
        {
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.wakeTime = wait == null ? 0f : Time.time + wait.seconds;
            r.frame = Time.frameCount;
        }
    }
}
