// Stand-in for the Unity engine: a scene of root objects played frame by frame, with the console as the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class GameObject
    {
        private readonly List<Component> components = new();

        public string name { get; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public static GameObject Find(string path) => Engine.objects.Find(o => "/" + o.name == path);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Engine.components.Add(component);
            Engine.starting.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        /// <summary>
        /// This only prints; in Unity SetActive(false) also stops the object's Update calls and
        /// drawing.
        /// </summary>
        public void SetActive(bool value) => Console.WriteLine(name + (value ? ": shown" : ": hidden"));
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed here; in Unity it is the measured length of the last frame.
        /// </summary>
        public const float deltaTime = 0.1f;
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
    }

    /// <summary>
    /// An enum here; Unity's Color is a struct of four floats.
    /// </summary>
    public enum Color { white, red, green, blue }

    public class Material
    {
        /// <summary>
        /// Write-only and printing, unlike Unity's readable Material.color.
        /// </summary>
        public Color color { set => Console.WriteLine("colour: " + value); }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new();
    }

    public static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Component> components = new(), starting = new();
        private static readonly List<(IEnumerator routine, int wake)> coroutines = new();
        private static int frame;

        // Plays frames of Time.deltaTime until that much game time has passed, and at least one.
        public static void Run(float seconds)
        {
            for (var i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0; i--)
            {
                frame++;
                var start = starting.ToArray();
                starting.Clear();
                foreach (var component in start)
                    Call(component, "Start");
                foreach (var component in components.ToArray())
                    Call(component, "Update");
                var due = coroutines.FindAll(c => c.wake <= frame);
                coroutines.RemoveAll(due.Contains);
                foreach (var coroutine in due)
                    Resume(coroutine.routine);
            }
        }

        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            starting.Clear();
            coroutines.Clear();
            frame = 0;
        }

        // Runs the routine up to its next yield and wakes it when its WaitForSeconds has run out.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                coroutines.Add((routine, frame + (int)Math.Round(((routine.Current as WaitForSeconds)?.seconds ?? 0) / Time.deltaTime)));
        }

        internal static void Call(Component component, string method) =>
            component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        /// <summary>
        /// This only prints and cannot be read, unlike Unity's Text.text, which can be.
        /// </summary>
        public string text { set => Console.WriteLine(gameObject.name + ": " + value); }
    }
}

// AdMobScript names this namespace.
namespace UnityEngine.SocialPlatforms
{
}
