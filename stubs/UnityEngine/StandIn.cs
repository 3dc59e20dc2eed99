// Stands in for the Unity engine: the frame loop, Invoke timers, Instantiate, Destroy and scene loads.
// The class StandIn is the stand-in's own entry, not the engine's: the start and the tests run frames,
// press keys, register prefab assets and give animators their clips' events through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class StandIn
    {
        public const float FrameTime = 1f / 60, FixedTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static double fixedTimeDue;
        static bool building;
        internal static int? sceneToLoad;

        class Timer
        {
            public Component owner;
            public double due;
            public float repeat;
            public Action action;
        }

        /// <summary>Runs the game for the given seconds of real time, one frame each 1/60 s.</summary>
        public static void Run(float seconds)
        {
            LoadScene();
            for (int frame = 0; frame < Math.Round(seconds / FrameTime); frame++) Frame();
        }

        public static void Press(KeyCode key) => Input.Change(key, true);

        public static void Release(KeyCode key) => Input.Change(key, false);

        /// <summary>A prefab asset for Resources.Load: kept out of the scene until it is instantiated.</summary>
        public static void AddResource(string path, GameObject prefab)
        {
            foreach (GameObject go in Tree(prefab)) go.isAsset = true;
            objects.RemoveAll(go => go.isAsset);
            resources[path] = prefab;
        }

        /// <summary>An animation event of the animator's clips: the method is sent to its object the given
        /// seconds after the bool parameter turns true or the trigger is set, or after it wakes when the
        /// parameter is null.</summary>
        public static void AddAnimationEvent(Animator animator, string parameter, float time, string method) =>
            animator.events.Add((parameter, time, method));

        static void Frame()
        {
            Input.NextFrame();
            foreach (GameObject go in objects.ToList()) Wake(go, false);
            Time.deltaTime = FrameTime * Time.timeScale;
            fixedTimeDue += Time.deltaTime;
            Send(null);
            while (fixedTimeDue >= FixedTime - 1e-6)
            {
                fixedTimeDue -= FixedTime;
                Time.deltaTime = FixedTime;
                Send("FixedUpdate");
                Physics2D.Step(FixedTime);
            }
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.now += Time.deltaTime;
            Send("Update");
            foreach (Timer timer in timers.Where(t => t.due <= Time.now + 1e-9).OrderBy(t => t.due).ToList())
            {
                if (timer.repeat > 0) timer.due += timer.repeat;
                else timers.Remove(timer);
                if (timer.owner == null) timers.Remove(timer);
                else timer.action();
            }
            Send("LateUpdate");
            while (toDestroy.Count > 0)
            {
                GameObject go = toDestroy[0];
                toDestroy.RemoveAt(0);
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject part in Tree(go)) part.destroyed = true;
            }
            objects.RemoveAll(go => go.destroyed);
            LoadScene();
        }

        /// <summary>Start for scripts that have not started, then the message to every enabled script.</summary>
        static void Send(string message)
        {
            foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!script.enabled || !script.awoken || !script.gameObject.activeInHierarchy || script == null) continue;
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
                if (message != null) Call(script, message);
            }
        }

        internal static void AddTimer(Component owner, float delay, float repeat, Action action) =>
            timers.Add(new Timer { owner = owner, due = Time.now + delay, repeat = repeat, action = action });

        /// <summary>Calls a method of the script by name, private ones too; an error in it is logged.</summary>
        internal static bool Call(MonoBehaviour script, string name, params object[] args)
        {
            MethodInfo method = Method(script.GetType(), name, args.Length) ?? (args.Length > 0 ? Method(script.GetType(), name, 0) : null);
            if (method == null) return false;
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            if (!methods.TryGetValue((type, name, parameters), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                methods[(type, name, parameters)] = method;
            }
            return method;
        }

        static List<GameObject> Tree(GameObject root) =>
            root.transform.children.SelectMany(child => Tree(child.gameObject)).Prepend(root).ToList();

        /// <summary>Awake for what has not woken in an active object of the running scene.</summary>
        internal static void Wake(GameObject root, bool withChildren = true)
        {
            if (building) return;
            foreach (GameObject go in withChildren ? Tree(root) : new List<GameObject> { root })
                foreach (Component component in go.components.ToList())
                    if (!component.awoken && go.activeInHierarchy && !go.isAsset && !go.destroyed)
                    {
                        component.awoken = true;
                        component.OnWake();
                    }
        }

        /// <summary>Clones the object with its children and components: references into the clone point at
        /// the clones, lists and arrays are copied, the rest is kept; scripts keep their serialized fields.</summary>
        internal static GameObject Clone(GameObject original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<GameObject> tree = Tree(original);
            foreach (GameObject go in tree)
            {
                map[go] = new GameObject(go.name, false);
                foreach (Component component in go.components) map[component] = Activator.CreateInstance(component.GetType(), true);
            }
            foreach (var pair in map.ToList()) Copy(pair.Key, pair.Value, map);
            GameObject clone = (GameObject)map[original];
            clone.transform.parentTransform = null;
            clone.name = original.name + "(Clone)";
            if (position != null)
            {
                clone.transform.localPosition = position.Value;
                clone.transform.localRotation = rotation.Value;
            }
            Wake(clone);
            return clone;
        }

        static void Copy(object source, object target, Dictionary<object, object> map)
        {
            for (Type type = source.GetType(); type != null; type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = type.Assembly == typeof(Object).Assembly || field.IsPublic || field.IsDefined(typeof(SerializeField));
                    if (serialized && !field.IsDefined(typeof(NonSerializedAttribute)) && !field.IsInitOnly) field.SetValue(target, Map(field.GetValue(source), map));
                }
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case Object obj:
                    return map.TryGetValue(obj, out object clone) ? clone : obj;
                case Array array:
                    Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(Map(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list when list.GetType().IsGenericType:
                    IList listCopy = (IList)Activator.CreateInstance(list.GetType());
                    foreach (object item in list) listCopy.Add(Map(item, map));
                    return listCopy;
                default:
                    return value;
            }
        }

        /// <summary>At the end of a frame: every scene object but DontDestroyOnLoad ones goes, sceneLoaded
        /// lets the start build the new scene, then its active objects wake and start, before any input.</summary>
        static void LoadScene()
        {
            if (sceneToLoad == null) return;
            SceneManager.activeScene = new Scene(sceneToLoad.Value);
            sceneToLoad = null;
            fixedTimeDue = 0;
            foreach (GameObject go in objects.Where(go => !go.keepOnLoad && go.transform.parent == null).SelectMany(Tree).ToList())
                go.destroyed = true;
            objects.RemoveAll(go => go.destroyed);
            building = true;
            try
            {
                SceneManager.OnLoaded();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToList()) Wake(go, false);
            Send(null);
        }
    }
}
