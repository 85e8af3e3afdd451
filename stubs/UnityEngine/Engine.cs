// Stand-in for the Unity engine's player loop, the part that a host drives: the scene builders it
// registers, one call a frame, game time, lifecycle messages, coroutines, destroys and scene loads.
// Not a Unity API; the host (examples/Host) calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Game time that one frame adds.
        /// </summary>
        public const float FrameTime = 0.05f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string pendingScene;
        private static bool loading;
        private static int frameCount;

        public static float time
        {
            get { return frameCount * FrameTime; }
        }

        /// <summary>
        /// Set by Application.Quit.
        /// </summary>
        public static bool quit { get; internal set; }

        public static IReadOnlyList<GameObject> Roots
        {
            get { return roots; }
        }

        public static void Say(string tag, object text)
        {
            Console.WriteLine("[" + tag + "] " + text);
        }

        public static void RegisterScene(string name, Action builder)
        {
            builders[name] = builder;
        }

        /// <summary>
        /// An asset: in no scene, so it gets no lifecycle and is only used through Instantiate.
        /// </summary>
        public static GameObject Prefab(string name, params Type[] componentTypes)
        {
            var prefab = new GameObject(name, componentTypes);
            roots.Remove(prefab);
            return prefab;
        }

        /// <summary>
        /// The key reads as pressed in the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            keysPressed.Add(key);
        }

        public static void Frame()
        {
            frameCount++;
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            for (List<MonoBehaviour> fresh; (fresh = Live().Where(m => !m.started).ToList()).Count > 0;)
            {
                foreach (MonoBehaviour m in fresh.Where(m => m.enabledState && !m.started))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }

            foreach (MonoBehaviour m in Live().Where(m => m.started))
            {
                // Only Update is sent here; Unity also sends LateUpdate and FixedUpdate, which
                // this stub never calls.
                if (m.enabledState) Call(m, "Update");
            }

            foreach (Routine r in routines.ToList())
            {
                if (routines.Contains(r) && r.frame < frameCount && time >= r.until) Resume(r);
            }

            DG.Tweening.ShortcutExtensions.Tick();
            UniRx.GameLoop.Tick();
            UniAndroidPermission.Tick();
            while (destroyQueue.Count > 0)
            {
                Object target = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                Kill(target);
            }

            if (pendingScene != null) SwitchScene();
        }

        /// <summary>
        /// Destroys every object and forgets all state, as a fresh start of the app.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToList()) Kill(root);
            destroyQueue.Clear();
            routines.Clear();
            builders.Clear();
            keysPressed.Clear();
            pendingScene = null;
            quit = false;
            frameCount = 0;
            PlayerPrefs.values.Clear();
            DG.Tweening.ShortcutExtensions.tweens.Clear();
            UniRx.GameLoop.Reset();
            UniAndroidPermission.Reset();
            Advertisements.Advertisement.isInitialized = false;
        }

        private static void SwitchScene()
        {
            string scene = pendingScene;
            pendingScene = null;
            Say("scene", scene);
            foreach (GameObject root in roots.Where(r => !r.persistent).ToList()) Kill(root);
            // As in a scene file, every field is set before the first Awake.
            loading = true;
            try
            {
                builders[scene]();
            }
            finally
            {
                loading = false;
            }

            foreach (GameObject root in roots.ToList()) Sync(root);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return roots.ToList().SelectMany(Active).ToList();
        }

        private static IEnumerable<GameObject> Active(GameObject go)
        {
            return go.activeSelf
                ? new[] { go }.Concat(go.transform.children.SelectMany(c => Active(c.gameObject)))
                : Enumerable.Empty<GameObject>();
        }

        private static List<MonoBehaviour> Live()
        {
            return ActiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>())
                                  .Where(m => m.enabledState).ToList();
        }

        /// <summary>
        /// Sends Awake, OnEnable and OnDisable to the scene objects under go as their active state
        /// now asks.
        /// </summary>
        internal static void Sync(GameObject go, bool off = false)
        {
            if (loading || go.destroyed || !roots.Contains(go.Root)) return;
            bool active = !off && go.activeInHierarchy;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList()) m.Sync(active);
            foreach (Transform child in go.transform.children.ToList()) Sync(child.gameObject, off);
        }

        internal static void Call(MonoBehaviour m, string message)
        {
            MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, Type.EmptyTypes, null);
            try
            {
                // A Start declared as IEnumerator only builds its enumerator here and never runs,
                // unlike Unity, which runs it as a coroutine.
                method?.Invoke(m, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component source) CopyFields(source, pair.Value, map);
            }

            if (parent == null) roots.Add(copy);
            else Attach(copy.transform, parent);
            Sync(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject { name = source.name, activeSelf = source.activeSelf };
            map[source] = copy;
            foreach (Component c in source.components) map[c] = copy.Add(c.GetType());
            copy.transform = copy.GetComponent<Transform>();
            foreach (Transform child in source.transform.children) Attach(CopyTree(child.gameObject, map).transform, copy.transform);
            return copy;
        }

        private static void Attach(Transform child, Transform parent)
        {
            child.parentTransform = parent;
            parent.children.Add(child);
        }

        /// <summary>
        /// Fields that point inside the copied hierarchy point into the copy; listeners added at run
        /// time are not copied.
        /// </summary>
        private static void CopyFields(Component source, Object copy, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                            BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    object value = field.GetValue(source);
                    if (value is Object o && map.TryGetValue(o, out Object inCopy)) value = inCopy;
                    else if (value is Events.UnityEvent) value = new Events.UnityEvent();
                    // Every field without NonSerialized is copied, private ones included, and
                    // lists and other reference values are shared with the source, unlike Unity,
                    // which copies only serialized fields and gives the clone its own lists.
                    field.SetValue(copy, value);
                }
            }
        }

        private static void Kill(Object target)
        {
            var go = target as GameObject;
            // A destroyed component is only flagged: it stays on its GameObject and keeps getting
            // Update, unlike Unity, which removes it and sends OnDisable and OnDestroy.
            if (target.destroyed || go == null)
            {
                target.destroyed = true;
                return;
            }

            // OnDestroy is never sent, unlike Unity, which calls it on each MonoBehaviour of the
            // destroyed hierarchy.
            Sync(go, true);
            foreach (GameObject g in Tree(go))
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                g.disposables.ForEach(d => d.Dispose());
            }

            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else roots.Remove(go);
        }

        private static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject))).ToList();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
            return new Coroutine();
        }

        /// <summary>
        /// Runs the coroutine to its next yield: null waits for the next frame, WaitForSeconds for
        /// that much game time.
        /// </summary>
        private static void Resume(Routine r)
        {
            r.frame = frameCount;
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }

            // Any other yielded value, such as a Coroutine, waits one frame here, unlike Unity,
            // which waits until that coroutine ends.
            r.until = r.body.Current is WaitForSeconds wait ? time + wait.seconds : 0f;
        }

        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal int frame;
            internal float until;
        }
    }
}
