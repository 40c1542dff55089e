// Stand-in for the Unity engine: the player loop (scenes, frames, coroutines, input, contacts) that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        internal static double time;
        internal static AsyncOperation loading;
        static string nextScene;
        static bool building;
        static int frame;

        public static string sceneName { get; private set; }
        public static bool quit { get; set; }
        public static Vector3 pointer { get; set; }
        public static IList<GameObject> sceneObjects { get { return objects.AsReadOnly(); } }

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static void Load(string name)
        {
            if (scenes.FindIndex(scene => scene.Key == name) < 0)
            {
                throw new ArgumentException("no scene named " + name);
            }
            nextScene = name;
        }

        internal static void Load(int index)
        {
            nextScene = scenes[index].Key;
        }

        // Unloads every object of the scene now and builds the named one: the engine's own start, or the end of a frame.
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.ToArray()) Remove(go);
            routines.Clear();
            loading = null;
            nextScene = null;
            sceneName = name;
            building = true;
            try
            {
                scenes.Find(scene => scene.Key == name).Value();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToArray()) Wake(go);
        }

        // An asset outside the scene, such as a prefab: it never runs until instantiated.
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            objects.Remove(go);
            go.inScene = false;
            return go;
        }

        public static GameObject Child(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            if (!parent.inScene)
            {
                objects.Remove(go);
                go.inScene = false;
            }
            go.transform.parent = parent.transform;
            parent.transform.children.Add(go.transform);
            return go;
        }

        public static IList<Component> Components(GameObject go)
        {
            return go.components.AsReadOnly();
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count && !quit; i++) Frame();
        }

        public static void HoldKey(KeyCode key, int frames)
        {
            held.Add(key);
            RunFrames(frames);
            held.Remove(key);
            RunFrames(1);
        }

        public static void Enter(GameObject target, GameObject other)
        {
            Send(target, "OnTriggerEnter", other.GetComponent<Collider>());
        }

        public static void Exit(GameObject target, GameObject other)
        {
            Send(target, "OnTriggerExit", other.GetComponent<Collider>());
        }

        public static void Collide(GameObject target, GameObject other)
        {
            Send(target, "OnCollisionEnter", new Collision(other.GetComponent<Collider>()));
        }

        /// <summary>
        /// Trigger and collision messages go only to the target's scripts and need no Rigidbody;
        /// Unity sends them to the scripts on both objects, and only when one of them has a
        /// Rigidbody.
        /// </summary>
        static void Send(GameObject target, string message, object argument)
        {
            foreach (Component component in target.components.ToArray())
            {
                if (component is MonoBehaviour) Call((MonoBehaviour)component, message, argument);
            }
        }

        internal static GameObject FindActive(Predicate<GameObject> match)
        {
            return objects.Find(go => !go.destroyed && go.activeInHierarchy && match(go));
        }

        // Awake runs once per component, when its object is active in the loaded scene and the scene is built.
        internal static void Wake(GameObject go)
        {
            if (building || !go.inScene || go.destroyed || !go.activeInHierarchy) return;
            foreach (Component component in go.components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake", null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        /// <summary>
        /// Each frame advances a fixed 1/60 second scaled by Time.timeScale, and scripts get only
        /// Start and Update; Unity uses the measured frame time and also sends FixedUpdate and
        /// LateUpdate around its physics step.
        /// </summary>
        static void Frame()
        {
            frame++;
            Time.deltaTime = 1f / 60f * Time.timeScale;
            time += Time.deltaTime;
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component component in go.components)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && behaviour.awoken && behaviour.enabled) running.Add(behaviour);
                }
            }
            foreach (MonoBehaviour behaviour in running)
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in running)
            {
                if (behaviour.started && Runs(behaviour)) Call(behaviour, "Update", null);
            }
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner.gameObject.destroyed) routines.Remove(routine);
                else if (routine.Ready()) Step(routine);
            }
            foreach (GameObject go in objects.ToArray())
            {
                Animator animator = go.GetComponent<Animator>();
                if (animator != null) animator.Advance(Time.deltaTime);
            }
            EndFrame();
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void EndFrame()
        {
            foreach (KeyValuePair<Object, double> pending in destroys.ToArray())
            {
                if (pending.Value > time) continue;
                destroys.Remove(pending);
                GameObject go = pending.Key as GameObject;
                if (go != null) Remove(go);
                else ((Component)pending.Key).gameObject.components.Remove((Component)pending.Key);
            }
            if (loading != null)
            {
                // Progress climbs a fixed 0.1 per frame, capped at 0.9; in Unity its pace follows
                // the real load.
                loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
                if (loading.allowSceneActivation && loading.progress >= 0.9f)
                {
                    AsyncOperation done = loading;
                    LoadScene(done.sceneName);
                    done.progress = 1f;
                    done.isDone = true;
                }
            }
            heldBefore.Clear();
            heldBefore.UnionWith(held);
            if (nextScene != null) LoadScene(nextScene);
        }

        /// <summary>
        /// No OnDisable or OnDestroy is sent to the removed scripts, unlike Unity.
        /// </summary>
        static void Remove(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine started = new Routine { owner = owner, body = routine };
            routines.Add(started);
            Step(started);
        }

        static void Step(Routine routine)
        {
            bool more;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.since = time;
        }

        // Calls a script's message, private or not, by name; what it throws is printed and the frame goes on.
        static void Call(MonoBehaviour behaviour, string message, object argument)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(behaviour.GetType(), message);
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                method = key.Key.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double since;

            public bool Ready()
            {
                WaitForSeconds seconds = body.Current as WaitForSeconds;
                AsyncOperation operation = body.Current as AsyncOperation;
                if (operation != null) return operation.isDone;
                return frame < Host.frame && (seconds == null || time - since >= seconds.seconds - 1e-6);
            }
        }
    }
}
