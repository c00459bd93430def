// Stand-in for the Unity player loop: it calls the scripts' messages (Awake, OnEnable, Start,
// FixedUpdate, Update, OnDisable, trigger messages, OnApplicationQuit) by name, runs invokes and
// coroutines on simulated time (deactivating an object stops its coroutines, not its invokes), and offers the host a call that runs one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Job
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public int frame;
            public float repeat;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Job> jobs = new List<Job>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        static string pendingScene;
        static bool loading;
        static bool inFrame;
        static double fixedTime;
        internal static int frameCount;

        /// <summary>Exceptions thrown by scripts; Unity logs them and goes on, and so does this.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static bool InFrame => inFrame;

        /// <summary>Destroys every object, persistent ones too, and sets time and events back.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.Live())
            {
                if (go.transform.parent == null)
                {
                    Destroy(go);
                }
            }
            jobs.Clear();
            touching.Clear();
            pressed.Clear();
            pendingScene = null;
            Errors.Clear();
            Time.timeScale = 1f;
            Time.time = 0f;
            fixedTime = 0;
            MoreMountains.Tools.MMEventManager.Clear();
            PlayerPrefs.Reload();
        }

        /// <summary>Makes an object that scripts clone but never see in the scene, like a prefab.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.asset = true;
            return go;
        }

        /// <summary>Holds a button down for the next frame.</summary>
        public static void Press(string button)
        {
            pressed.Add(button);
        }

        /// <summary>Finds an object by name or path, inactive ones too, as the Inspector sees them.</summary>
        public static GameObject FindAny(string path)
        {
            return GameObject.Find(path, true);
        }

        /// <summary>Runs an action as part of a frame, as a UI click would, after the Starts that are due; a scene load it asks for follows it.</summary>
        public static void Do(Action action)
        {
            inFrame = true;
            try
            {
                RunStarts();
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException t ? t.InnerException : e;
                Errors.Add(inner);
                Debug.LogException(inner);
            }
            EndFrame();
        }

        internal static bool IsPressed(string button)
        {
            return pressed.Contains(button);
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Step(float seconds)
        {
            Application.isPlaying = true;
            inFrame = true;
            frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            fixedTime += Time.deltaTime;
            // Fixed steps repeat until the scaled frame time is used up, with no cap on how many
            // run in one frame, unlike Unity, which limits a frame's catch-up by
            // Time.maximumDeltaTime. For example, Step(1) with a fixed step of 0.02 runs
            // FixedUpdate about fifty times.
            while (fixedTime >= Time.fixedDeltaTime - 1e-6)
            {
                fixedTime -= Time.fixedDeltaTime;
                float dt = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                Time.deltaTime = dt;
            }
            Triggers();
            RunStarts();
            Broadcast("Update");
            AudioSource.Advance(seconds);
            RunJobs();
            pressed.Clear();
            EndFrame();
        }

        /// <summary>Ends the frame; a scene load asked for during it happens now.</summary>
        static void EndFrame()
        {
            inFrame = false;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        /// <summary>Sends OnApplicationQuit to every script, as Unity does when the player quits.</summary>
        public static void Quit()
        {
            Broadcast("OnApplicationQuit");
        }

        internal static void RequestScene(string name)
        {
            if (inFrame)
            {
                pendingScene = name;
            }
            else
            {
                LoadScene(name);
            }
        }

        static void LoadScene(string name)
        {
            foreach (GameObject go in GameObject.Live())
            {
                if (go.transform.parent == null && !go.persistent)
                {
                    Destroy(go);
                }
            }
            touching.RemoveWhere(p => !p.Item1 || !p.Item2);
            loading = true;
            try
            {
                SceneManager.Activate(name);
            }
            finally
            {
                loading = false;
            }
            GameObject.ActiveComponents<MonoBehaviour>().ForEach(Wake);
        }

        /// <summary>Sends a message to every enabled script of an active object; only quitting reaches scripts not yet started.</summary>
        static void Broadcast(string message)
        {
            foreach (MonoBehaviour b in GameObject.ActiveComponents<MonoBehaviour>())
            {
                if ((b.started || message == "OnApplicationQuit") && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                {
                    Send(b, message);
                }
            }
        }

        static void RunStarts()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = GameObject.ActiveComponents<MonoBehaviour>().Where(b => !b.started && b.enabled).ToList()).Count > 0)
            {
                foreach (MonoBehaviour b in waiting)
                {
                    if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (found != null)
                {
                    break;
                }
            }
            methods[(type, name)] = found;
            return found;
        }

        static void Send(MonoBehaviour b, string message, object arg = null)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m != null)
            {
                Call(b, m, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
            {
                Send(b, "OnEnable");
            }
        }

        internal static void Added(Component c)
        {
            if (!loading && c is MonoBehaviour b && b.gameObject.activeInHierarchy)
            {
                Wake(b);
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (loading)
            {
                return;
            }
            foreach (GameObject g in Tree(go))
            {
                foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
                {
                    if (nowActive)
                    {
                        Wake(b);
                    }
                    else
                    {
                        Disabled(b);
                    }
                }
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    foreach (GameObject g in Tree(child.gameObject))
                    {
                        yield return g;
                    }
                }
            }
        }

        static void Disabled(MonoBehaviour b)
        {
            if (b.enabled && b.awoken)
            {
                Send(b, "OnDisable");
            }
            jobs.RemoveAll(j => j.owner == (object)b && j.routine != null);
        }

        internal static void EnabledChanged(Behaviour c, bool nowEnabled)
        {
            if (loading || !(c is MonoBehaviour b))
            {
                return;
            }
            if (nowEnabled)
            {
                Wake(b);
            }
            else
            {
                Send(b, "OnDisable");
            }
        }

        /// <summary>
        /// Destruction happens at once: OnDisable runs, jobs go and destroyed is set before the
        /// call returns. Unity's Object.Destroy waits until the end of the current frame's update.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                bool active = go.activeInHierarchy;
                foreach (Transform child in go.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    if (active)
                    {
                        Disabled(b);
                    }
                    jobs.RemoveAll(j => j.owner == (object)b);
                }
                go.components.ForEach(c => c.destroyed = true);
                go.transform.parent = null;
                go.destroyed = true;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && c.gameObject.activeInHierarchy)
                {
                    Disabled(b);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        internal static void DestroyLater(Object obj, float t)
        {
            GameObject holder = (obj as GameObject) ?? (obj as Component)?.gameObject;
            if (holder == null || t <= 0f)
            {
                Destroy(obj);
                return;
            }
            var timer = holder.GetComponent<DestroyTimer>() ?? holder.AddComponent<DestroyTimer>();
            timer.target = obj;
            timer.Invoke("Fire", t);
        }

        sealed class DestroyTimer : MonoBehaviour
        {
            public Object target;

            void Fire()
            {
                Destroy(target);
            }
        }

        internal static T Clone<T>(T original, Vector3? position) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                return original;
            }
            GameObject copy = CloneTree(source, null);
            copy.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
            }
            if (copy.activeInHierarchy)
            {
                ActiveChanged(copy, true);
            }
            if (original is GameObject)
            {
                return copy as T;
            }
            int index = source.components.IndexOf(original as Component);
            return copy.components[index] as T;
        }

        static GameObject CloneTree(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.SetActiveQuietly(source.activeSelf);
            RectTransform from = (RectTransform)source.transform;
            var to = (RectTransform)copy.transform;
            to.parent = parent;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.rotation = from.rotation;
            to.anchoredPosition = from.anchoredPosition;
            to.sizeDelta = from.sizeDelta;
            foreach (Component c in source.components.Skip(1))
            {
                copy.components.Add(c.CloneFor(copy));
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, copy.transform);
            }
            return copy;
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
        {
            jobs.Add(new Job { owner = owner, method = method, due = Time.time + delay, frame = frameCount, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            jobs.RemoveAll(j => j.owner == (object)owner && j.routine == null && (method == null || j.method == method));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var job = new Job { owner = owner, routine = routine };
            Resume(job);
            return new Coroutine { routine = routine };
        }

        static void Resume(Job job)
        {
            bool more;
            try
            {
                more = job.routine.MoveNext();
            }
            catch (Exception e)
            {
                Errors.Add(e);
                Debug.LogException(e);
                more = false;
            }
            if (!more || job.owner.destroyed)
            {
                return;
            }
            // Only WaitForSeconds sets a wait time. Any other yielded value resumes the routine on
            // the next frame: null, a nested Coroutine, or any other yield instruction. In Unity,
            // yielding a Coroutine waits until that coroutine finishes.
            job.due = Time.time + (job.routine.Current is WaitForSeconds w ? w.seconds : 0f);
            job.frame = frameCount + 1;
            jobs.Add(job);
        }

        static void RunJobs()
        {
            List<Job> due = jobs.Where(j => j.due <= Time.time + 1e-6 && (j.routine == null || j.frame <= frameCount)).OrderBy(j => j.due).ToList();
            foreach (Job job in due)
            {
                if (!jobs.Remove(job) || job.owner.destroyed)
                {
                    continue;
                }
                if (job.routine != null)
                {
                    Resume(job);
                    continue;
                }
                if (job.repeat > 0f)
                {
                    job.due += job.repeat;
                    jobs.Add(job);
                }
                MethodInfo m = FindMethod(job.owner.GetType(), job.method);
                if (m != null)
                {
                    Call(job.owner, m, null);
                }
            }
        }

        static void Triggers()
        {
            List<Collider2D> colliders = GameObject.ActiveComponents<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int k = i + 1; k < colliders.Count; k++)
                {
                    // Any two enabled colliders on different active objects that overlap get
                    // trigger messages. There is no check for isTrigger or a Rigidbody2D here,
                    // which Unity needs before it sends any OnTrigger message.
                    if (colliders[i].gameObject != colliders[k].gameObject && colliders[i].Overlaps(colliders[k]))
                    {
                        now.Add((colliders[i], colliders[k]));
                    }
                }
            }
            foreach (var pair in touching.ToList())
            {
                if (!now.Contains(pair) && pair.Item1 && pair.Item2)
                {
                    Touch(pair, "OnTriggerExit2D");
                }
            }
            foreach (var pair in now)
            {
                Touch(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            touching = now;
        }

        static void Touch((Collider2D, Collider2D) pair, string message)
        {
            foreach (var (self, other) in new[] { (pair.Item1, pair.Item2), (pair.Item2, pair.Item1) })
            {
                foreach (MonoBehaviour b in self.gameObject.GetComponents<MonoBehaviour>())
                {
                    if (b.enabled && b.gameObject.activeInHierarchy)
                    {
                        Send(b, message, other);
                    }
                }
            }
        }
    }
}
