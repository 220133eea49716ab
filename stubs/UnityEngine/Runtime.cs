// Stand-in for the Unity engine: time, input and the log. The host (Host.Frame) sets time and input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, B, C, L, V, Space }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1, fixedDeltaTime = Host.Step;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static KeyCode[] pressed = { };

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetKeyDown(KeyCode key) => Array.IndexOf(pressed, key) >= 0;

        // Host side: the axis holds this value until it is set again.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        internal static void Clear()
        {
            axes.Clear();
            pressed = new KeyCode[0];
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }
}
