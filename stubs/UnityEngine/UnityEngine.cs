// Stand-in for the Unity engine: not the engine, only the members that the scripts in src/ call,
// written from those calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Vector3 here has only its fields and a constructor, with none of the arithmetic or the ==
    /// operator of Unity's, so the tests compare positions through the struct's field-by-field
    /// Equals.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        internal float x, y, z, w;

        internal Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        //turns about z, then x, then y, in degrees
        internal static Quaternion Euler(float x, float y, float z)
        {
            return Turn(y, 0f, 1f, 0f) * Turn(x, 1f, 0f, 0f) * Turn(z, 0f, 0f, 1f);
        }

        static Quaternion Turn(float degrees, float x, float y, float z)
        {
            double half = degrees * Math.PI / 360.0;
            float sin = (float)Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public class Object
    {
        public static void Destroy(Object obj)
        {
            // The object leaves the scene at once, unlike Unity, which destroys it after the
            // current frame's updates; a component passed here fails the cast, where Unity would
            // remove just that component.
            Engine.scene.Remove((GameObject)obj);
        }

        //copies the original's object with all its components into the scene
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            GameObject source = original.gameObject;
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.components.Clear();
            foreach (Component component in source.components)
            {
                copy.Add((Component)component.MemberwiseClone());
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)copy.components[source.components.IndexOf(original)];
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";

        //a prefab stays out of the scene
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!prefab)
            {
                Engine.scene.Add(this);
            }
        }

        public Transform transform => GetComponent<Transform>();

        //live objects only
        public static GameObject Find(string name)
        {
            return Engine.scene.Find(g => g.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = new Quaternion(0f, 0f, 0f, 1f);

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
            rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
        }

        //the scripts move no turned object, so the turn is left out
        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        //the log goes to standard error
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Camera : Component
    {
        public float orthographicSize;
        public float aspect;

        //the scene's camera
        public static Camera main => Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            // An axis that was never set gives 0 in this stub, unlike Unity, which throws for an
            // axis that is not set up.
            return axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        //the start sets what the keys give
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        //the two ends may come in either order
        public static float Range(float a, float b)
        {
            return a + (b - a) * (float)generator.NextDouble();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        //the scene is built again at the end of the frame
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}
