// Stand-in for the Unity engine: not the engine, only the scene and the frame step that run the
// scripts in src/, with no physics beyond a box overlap and no drawing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    //holds the live game objects and steps them one frame at a time
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly Dictionary<string, Action> builds = new Dictionary<string, Action>();
        internal static string pending; //scene that LoadScene asked for, built at the end of the frame

        public static IReadOnlyList<GameObject> Objects => scene;

        //the start registers how each scene is built
        public static void Register(string name, Action build)
        {
            builds[name] = build;
        }

        //empties the scene and builds the named one again
        public static void Load(string name)
        {
            pending = null;
            scene.Clear();
            builds[name]();
        }

        //objects made during a frame join from the next frame on
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            GameObject[] live = scene.ToArray();
            MonoBehaviour[] scripts = live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

            //start is called once, before the first update
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                Call(script, "Update");
            }

            //each object is told of every other one its box collider overlaps
            foreach (GameObject a in live)
            {
                foreach (GameObject b in live)
                {
                    if (a != b && Overlap(a, b))
                    {
                        foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour>())
                        {
                            Call(script, "OnTriggerEnter", b.GetComponent<BoxCollider>());
                        }
                    }
                }
            }

            if (pending != null)
            {
                Load(pending);
            }
        }

        static void Call(MonoBehaviour script, string message, params object[] arguments)
        {
            //a destroyed object gets no more messages
            if (scene.Contains(script.gameObject))
            {
                script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, arguments);
            }
        }

        //box collider size times local scale, centred on the position, touching faces included
        static bool Overlap(GameObject a, GameObject b)
        {
            BoxCollider boxA = a.GetComponent<BoxCollider>();
            BoxCollider boxB = b.GetComponent<BoxCollider>();
            if (boxA == null || boxB == null || !scene.Contains(a) || !scene.Contains(b))
            {
                return false;
            }
            Vector3 pa = a.transform.position, pb = b.transform.position;
            Vector3 sa = a.transform.localScale, sb = b.transform.localScale;
            return Math.Abs(pa.x - pb.x) * 2f <= boxA.size.x * sa.x + boxB.size.x * sb.x
                && Math.Abs(pa.y - pb.y) * 2f <= boxA.size.y * sa.y + boxB.size.y * sb.y
                && Math.Abs(pa.z - pb.z) * 2f <= boxA.size.z * sa.z + boxB.size.z * sb.z;
        }
    }
}
