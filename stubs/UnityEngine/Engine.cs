// Plain stand-in for the Unity engine, which can't be had here: the objects, frames, coroutines
// and scene loads that the game's scripts call, and Host, the handles with which a host program
// builds a scene's objects, runs frames and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Deferred to the end of the frame, as Unity does it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Host.doomed.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>
        /// Made at the scene root.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// Finds an active object by name, or by a path from a root object ("Hanoi/Plates").
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split(new[] { '/' }, 2);
            foreach (GameObject go in Host.objects.Where(o => o.activeInHierarchy && o.name == path[0]))
            {
                if (path.Length == 1) return go;
                Transform found = go.transform.parent == null ? go.transform.Find(path[1]) : null;
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }

        internal override void Kill()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            transform.children.ToList().ForEach(child => child.gameObject.Kill());
            transform.parent?.children.Remove(transform);
            Host.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(coroutine);
            coroutine.Next();
        }

        internal void Call(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    internal class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;

        internal void Next()
        {
            if (!routine.MoveNext())
            {
                Host.coroutines.Remove(this);
                return;
            }
            wait = routine.Current;
            if (wait is WaitForSeconds seconds) seconds.until = Time.time + seconds.seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForSeconds
    {
        internal float seconds, until;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        /// <summary>
        /// Keeps the world position, as Unity does.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// No rotation or scale: the parent's position plus localPosition.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Finds a child by name or path, inactive ones too.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.gameObject.name == part);
                if (found == null) return null;
            }
            return found;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            localEulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class AsyncOperation
    {
        private readonly Action activate;

        internal AsyncOperation(Action activate)
        {
            this.activate = activate;
            Host.operations.Add(this);
        }

        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        /// <summary>
        /// Progress rises a quarter a frame and holds at 0.9 until activation is allowed.
        /// </summary>
        internal void Advance()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(0.9f, progress + 0.25f);
            }
            else if (allowSceneActivation)
            {
                activate?.Invoke();
                progress = 1;
                isDone = true;
                Host.operations.Remove(this);
            }
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest() : base(null)
        {
        }
    }

    /// <summary>
    /// The host's handles: scenes' builders, the first load, frames and input.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string activeScene;
        internal static bool pointerOverUI;

        public static void Register(string scene, Action build)
        {
            builders[scene] = build;
        }

        /// <summary>
        /// Starts a run in the given scene: all that an earlier run made or saved is dropped.
        /// </summary>
        public static void Load(string scene)
        {
            objects.ToList().ForEach(go => go.Kill());
            doomed.Clear();
            coroutines.Clear();
            operations.Clear();
            PlayerPrefs.prefs.Clear();
            Time.time = 0;
            SetInput(Vector3.zero);
            Activate(scene);
        }

        internal static void Activate(string scene)
        {
            activeScene = scene;
            if (builders.TryGetValue(scene, out Action build)) build();
        }

        /// <summary>
        /// Makes the objects of a path from the scene root that aren't there yet; gives the last.
        /// </summary>
        public static GameObject Make(string path)
        {
            Transform last = null;
            foreach (string name in path.Split('/'))
            {
                Transform next = last == null ? objects.FirstOrDefault(go => go.transform.parent == null && go.name == name)?.transform : last.Find(name);
                if (next == null)
                {
                    next = new GameObject(name).transform;
                    next.parent = last;
                }
                last = next;
            }
            return last.gameObject;
        }

        /// <summary>
        /// The input of the next frame; the button and scroll events last that frame only.
        /// </summary>
        public static void SetInput(Vector3 mousePosition, bool down = false, bool up = false, float scroll = 0, bool overUI = false, params Touch[] touches)
        {
            Input.mousePosition = mousePosition;
            Input.down = down;
            Input.up = up;
            Input.mouseScrollDelta = new Vector2(0, scroll);
            Input.touches = touches;
            pointerOverUI = overUI;
        }

        /// <summary>
        /// Loads advance; each active behaviour gets Start once, then Update; coroutines go on;
        /// then the end of the frame: WaitForEndOfFrame and the deferred Destroy.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            operations.ToList().ForEach(op => op.Advance());
            List<MonoBehaviour> behaviours = objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b != null))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            behaviours.Where(b => b != null).ToList().ForEach(b => b.Call("Update"));
            Resume(false);
            Resume(true);
            doomed.ForEach(o => o.Kill());
            doomed.Clear();
            Input.down = Input.up = false;
            Input.mouseScrollDelta = new Vector2(0, 0);
        }

        private static void Resume(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.owner == null) coroutines.Remove(coroutine);
                else if ((coroutine.wait is WaitForEndOfFrame) == endOfFrame && !(coroutine.wait is WaitForSeconds seconds && seconds.until > Time.time)) coroutine.Next();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.activeScene };
        }

        /// <summary>
        /// On activation every root object not kept by DontDestroyOnLoad is destroyed and the
        /// scene's builder makes its objects.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return new AsyncOperation(() =>
            {
                Host.objects.Where(go => go.transform.parent == null && !go.kept).ToList().ForEach(go => go.Kill());
                Host.Activate(sceneName);
            });
        }
    }
}
