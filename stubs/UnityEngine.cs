// Stand-in for Unity (UnityEngine and TextMeshPro), which does not run here: plain objects and a frame
// loop that the host (the example, the tests) drives with Time.RunFrame and Input.SetKey.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGBA(Color color)
        {
            return $"{ToByte(color.r):X2}{ToByte(color.g):X2}{ToByte(color.b):X2}{ToByte(color.a):X2}";
        }

        private static int ToByte(float value) => (int)MathF.Round(Math.Clamp(value, 0f, 1f) * 255f);
    }

    public class GameObject
    {
        public string name;
        public bool active = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            MonoBehaviour.m_live.Add(component);
            return component;
        }
    }

    public class MonoBehaviour
    {
        internal static readonly List<MonoBehaviour> m_live = new List<MonoBehaviour>();

        public GameObject gameObject;

        /// <summary>
        /// Unlike Unity's FindObjectOfType, which skips inactive objects, this returns the first
        /// created component of the type whether its object is active or not.
        /// </summary>
        public static T FindObjectOfType<T>() where T : MonoBehaviour
        {
            return (T)m_live.Find(behaviour => behaviour is T);
        }

        // Unity calls a component's Update message each frame while its GameObject is active.
        internal void SendUpdate()
        {
            if (gameObject.active)
            {
                GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
            }
        }
    }

    public static class Time
    {
        public static float time { get; private set; }

        public static float deltaTime { get; private set; }

        // The host's frame: time moves on, every component updates, then this frame's key presses end.
        public static void RunFrame(float frameTime)
        {
            deltaTime = frameTime;
            time += frameTime;
            foreach (var behaviour in MonoBehaviour.m_live.ToArray())
            {
                behaviour.SendUpdate();
            }
            Input.m_pressedThisFrame.Clear();
        }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> m_held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> m_pressedThisFrame = new HashSet<KeyCode>();

        public static void SetKey(KeyCode key, bool down)
        {
            if (down && m_held.Add(key))
            {
                m_pressedThisFrame.Add(key);
            }
            else if (!down)
            {
                m_held.Remove(key);
            }
        }

        public static bool GetKey(KeyCode key) => m_held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => m_pressedThisFrame.Contains(key);
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
