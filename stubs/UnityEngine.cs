// A plain stand-in for the Unity engine, which can't be had here: only what the ad scripts call and
// what the example needs to play the engine's part.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static readonly List<Component> live = new List<Component>();

        internal static void Add(Component component) => live.Add(component);

        // Like the engine's, it passes over objects that are not active.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var component in live)
                if (component is T found && component.gameObject.activeSelf)
                    return found;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine(message);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Add(component);
            Send(component, "Awake");
            Send(component, "OnEnable");
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            // Sends OnEnable or OnDisable on every call, unlike Unity, which sends them only when
            // the state changes.
            SendMessage(value ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Silent when no component has the method, unlike Unity, which by default logs an error
        /// for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components)
                Send(component, methodName);
        }

        static void Send(Component component, string methodName) =>
            component.GetType()
                .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, null);
    }
}
