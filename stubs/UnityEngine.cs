// Stand-in for the Unity engine (namespace UnityEngine), which can't run here: only the members that the
// game's scripts and the example call. No physics and no rendering: bodies don't move by themselves.
// The frame loop that the Unity player runs is in Engine.cs, the GUI in GUI.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Removes an object, or a component from its object; null does nothing.</summary>
        public static void Destroy(Object obj)
        {
            // Removes the object at once, so later code in the same frame no longer finds it;
            // Unity destroys at the end of the current frame.
            if (obj is GameObject gameObject)
                Engine.scene.Remove(gameObject);
            else if (obj is Component component)
                component.gameObject.components.Remove(component);
        }

        /// <summary>Copies the original's object and components, field values too, into the scene as
        /// "Name(Clone)", and returns the copy's component that matches the original.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted here; Unity throws when a tag not defined in its tag list is
        /// assigned.
        /// </summary>
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Makes an object with a Transform in the current scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// A tag that no object carries gives null here, whether it is defined or not; Unity throws
        /// for a tag not defined in its tag list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.FirstOrDefault(o => o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => (Renderer)gameObject.GetComponent(typeof(Renderer));
        public Animation animation => (Animation)gameObject.GetComponent(typeof(Animation));
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Calls the named method after time seconds, then every repeatRate seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { script = this, methodName = methodName, due = Time.time + time, repeatRate = repeatRate });
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        private Vector3 angles;

        /// <summary>Each angle is kept in 0..360, so a small tilt the other way reads 350.</summary>
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = angles };
            set => eulerAngles = value.eulerAngles;
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        /// <summary>
        /// Adding angles agrees with Unity's turn about the object's own axes only while all
        /// turning is about one axis; Unity composes the rotations.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles = angles + eulers;

        private static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public class Rigidbody : Component
    {
        public float drag;

        /// <summary>The force added so far; nothing moves the body.</summary>
        public Vector3 force { get; private set; }

        public void AddRelativeForce(Vector3 relativeForce) => force += transform.rotation * relativeForce;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        private Material ownCopy;

        /// <summary>Reading gives the renderer's own copy of the material, named "Name (Instance)".</summary>
        public Material material
        {
            get
            {
                if (ownCopy != sharedMaterial)
                    sharedMaterial = ownCopy = new Material { name = sharedMaterial.name + " (Instance)" };
                return ownCopy;
            }
            set => sharedMaterial = value;
        }
    }

    public class Material : Object { }

    public class Font : Object { }

    public class Texture2D : Object { }

    public class Animation : Component
    {
        /// <summary>The clip last played.</summary>
        public string playing { get; private set; }

        public void Play(string animation) => playing = animation;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>An orthographic camera, looking along z.</summary>
    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera main => (Camera)GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent(typeof(Camera));

        private float PixelsPerUnit => Screen.height / (2 * orthographicSize);

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(Screen.width / 2f + (position.x - eye.x) * PixelsPerUnit,
                               Screen.height / 2f + (position.y - eye.y) * PixelsPerUnit, position.z - eye.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(eye.x + (position.x - Screen.width / 2f) / PixelsPerUnit,
                               eye.y + (position.y - Screen.height / 2f) / PixelsPerUnit, eye.z + position.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 600; Unity gives the size of the actual game window.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    /// <summary>A rotation, kept as Euler angles and applied as Unity does: about z, then x, then y.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            double x = rotation.eulerAngles.x * Math.PI / 180, y = rotation.eulerAngles.y * Math.PI / 180, z = rotation.eulerAngles.z * Math.PI / 180;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);
        public static Color black => new Color(0, 0, 0, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color cyan => new Color(0, 1, 1, 1);

        public override string ToString() => FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a:0.##})");
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {width}, {height})");
    }

    public static class Mathf
    {
        /// <summary>Halves round to even.</summary>
        public static float Round(float f) => (float)Math.Round(f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);

        /// <summary>max is included.</summary>
        public static float Range(float min, float max) => min + (max - min) * random.Next(0x1000001) / (float)0x1000000;
    }

    public static class Input
    {
        /// <summary>Set by the host: the axes' values and the keys held now.</summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<string> keys = new HashSet<string>();
        internal static HashSet<string> keysLastFrame = new HashSet<string>();

        /// <summary>
        /// Gives the host's value at once; Unity smooths keyboard axes toward the pressed value
        /// over several frames.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        public static bool GetKey(string name) => keys.Contains(name);

        /// <summary>True on the frame in which the key is released.</summary>
        public static bool GetKeyUp(string name) => keysLastFrame.Contains(name) && !keys.Contains(name);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        internal static int? levelToLoad;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => levelToLoad = index;
    }

    /// <summary>Kept in memory for one run of the program.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var value) ? (int)value : defaultValue;

        public static void SetInt(string key, int value) => prefs[key] = value;

        public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out var value) ? (string)value : defaultValue;

        public static void SetString(string key, string value) => prefs[key] = value;
    }
}
