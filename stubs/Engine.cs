// Stand-in for the Unity engine: the host's part, which no script calls. It builds nothing by
// itself; an example or a test makes the scene's objects and runs frames through it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Game time of one frame at time scale 1.</summary>
        public const float Step = 0.02f;

        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static int frame;

        public static bool QuitRequested { get; internal set; }

        /// <summary>The objects of the active scene.</summary>
        public static IEnumerable<GameObject> Objects => SceneManager.active.objects;

        /// <summary>An empty scene, no saved preferences, time at 0 and nothing pressed.</summary>
        public static void Reset()
        {
            SceneManager.LoadScene("");
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.timeScale = 1;
            QuitRequested = false;
            keys.Clear();
            routines.Clear();
            doomed.Clear();
        }

        /// <summary>The key reads as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);

        /// <summary>Takes the object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject original)
        {
            original.scene.objects.Remove(original);
            original.scene = null;
            foreach (Transform child in original.transform.children)
            {
                Prefab(child.gameObject);
            }
            return original;
        }

        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                frame++;
                Time.deltaTime = Step * Time.timeScale;
                Time.time += Time.deltaTime;
                Run(b => !b.awoken, b => { b.awoken = true; b.Call("Awake"); });
                Run(b => b.awoken && !b.started, b => { b.started = true; b.Call("Start"); });
                foreach (Rigidbody body in Objects.SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
                {
                    body.position = body.position + body.velocity * Time.deltaTime;
                }
                Run(b => b.started, b => b.Call("FixedUpdate"));
                Run(b => b.started, b => b.Call("Update"));
                RunRoutines();
                keys.Clear();
                foreach (GameObject obj in doomed.ToList())
                {
                    Remove(obj);
                }
                doomed.Clear();
            }
        }

        static void Run(System.Func<MonoBehaviour, bool> due, System.Action<MonoBehaviour> call)
        {
            foreach (MonoBehaviour behaviour in Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
            {
                if (behaviour.gameObject.scene == SceneManager.active && behaviour.isActiveAndEnabled && due(behaviour))
                {
                    call(behaviour);
                }
            }
        }

        /// <summary>Awake for the active scripts of a new copy and its children.</summary>
        internal static void Wake(GameObject copy)
        {
            foreach (MonoBehaviour behaviour in copy.components.OfType<MonoBehaviour>().ToList())
            {
                if (behaviour.isActiveAndEnabled && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
            }
            foreach (Transform child in copy.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public float due, rate;
            public int frame;
            public WWW www;
        }

        internal static void Start(Routine routine)
        {
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.www = routine.body.Current as WWW;
            routine.due = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        static void RunRoutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                GameObject owner = routine.owner.gameObject;
                if (!owner || owner.scene != SceneManager.active)
                {
                    routines.Remove(routine);
                }
                else if (owner.activeInHierarchy && routine.frame < frame && Time.time >= routine.due && (routine.www == null || routine.www.isDone))
                {
                    if (routine.method == null)
                    {
                        Advance(routine);
                        continue;
                    }
                    routine.frame = frame;
                    routine.due += routine.rate;
                    routine.owner.Call(routine.method);
                }
            }
        }

        static void Remove(GameObject gone)
        {
            gone.destroyed = true;
            gone.scene?.objects.Remove(gone);
            gone.transform.parent?.children.Remove(gone.transform);
            foreach (Transform child in gone.transform.children.ToList())
            {
                Remove(child.gameObject);
            }
        }
    }
}
