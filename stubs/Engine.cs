// Part of the stand-in for the Unity engine: the frame loop and the events that the Unity player runs,
// driven by the host program one call a frame. Messages are sent by name, as Unity does: a script
// without the method is skipped, and a method written without parameters is called without them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour script;
            public string methodName;
            public float due, repeatRate;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        private static Action<int> buildScene;

        /// <summary>The objects of the current scene.</summary>
        public static IReadOnlyList<GameObject> objects => scene;

        /// <summary>Starts the player afresh: time, input and the GUI's input cleared, then scene 0 loaded,
        /// which empties the scene. buildScene(n) makes the objects of scene n.</summary>
        public static void Start(Action<int> buildScene)
        {
            Engine.buildScene = buildScene;
            Time.time = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            Input.keys.Clear();
            Input.keysLastFrame.Clear();
            GUI.click = GUI.typed = null;
            Load(0);
        }

        /// <summary>One frame: Start to each script not yet started, FixedUpdate, Update, the
        /// InvokeRepeating calls that are due, OnGUI, then a pending level load.</summary>
        public static void Frame()
        {
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts(scene))
                if (Alive(script) && started.Add(script))
                    Send(script, "Start");
            Send("FixedUpdate");
            Send("Update");
            foreach (var invoke in invokes.ToList())
                if (Alive(invoke.script) && Time.time >= invoke.due)
                {
                    invoke.due += invoke.repeatRate;
                    Send(invoke.script, invoke.methodName);
                }
            GUI.drawn.Clear();
            Send("OnGUI");
            GUI.click = GUI.typed = null;
            Input.keysLastFrame = new HashSet<string>(Input.keys);
            if (Application.levelToLoad is int level)
                Load(level);
        }

        /// <summary>The two objects collide: OnCollisionEnter goes to the scripts of both.</summary>
        public static void Collide(GameObject first, GameObject second)
        {
            foreach (var script in Scripts(new[] { first }))
                Send(script, "OnCollisionEnter", new Collision { gameObject = second });
            foreach (var script in Scripts(new[] { second }))
                Send(script, "OnCollisionEnter", new Collision { gameObject = first });
        }

        /// <summary>The object leaves the camera's view.</summary>
        public static void LeaveView(GameObject gameObject)
        {
            foreach (var script in Scripts(new[] { gameObject }))
                Send(script, "OnBecameInvisible");
        }

        private static void Load(int level)
        {
            Application.levelToLoad = null;
            scene.Clear();
            invokes.Clear();
            started.Clear();
            buildScene(level);
            Application.loadedLevel = level;
            foreach (var script in Scripts(scene))
                Send(script, "OnLevelWasLoaded", level);
        }

        private static List<MonoBehaviour> Scripts(IEnumerable<GameObject> objects) =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        private static bool Alive(MonoBehaviour script) => scene.Contains(script.gameObject) && script.gameObject.components.Contains(script);

        private static void Send(string message)
        {
            foreach (var script in Scripts(scene))
                if (Alive(script))
                    Send(script, message);
        }

        private static void Send(MonoBehaviour script, string message, object argument = null)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }
}
