// Stands in for the CrossPlatformInputManager of Unity's Sample Assets (beta): virtual buttons pressed by the host.
// Stand-in-only API: static void SetButtonDown(string name), static void SetButtonUp(string name) — GetButtonDown /
// GetButtonUp then report true during the next frame (by Time.frameCount).
using System.Collections.Generic;
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, int> downFrames = new Dictionary<string, int>();
        private static readonly Dictionary<string, int> upFrames = new Dictionary<string, int>();

        static CrossPlatformInputManager()
        {
            EngineHost.Resetting += () =>
            {
                downFrames.Clear();
                upFrames.Clear();
            };
        }

        public static void SetButtonDown(string name)
        {
            downFrames[name] = Time.frameCount + 1;
        }

        public static void SetButtonUp(string name)
        {
            upFrames[name] = Time.frameCount + 1;
        }

        public static bool GetButtonDown(string name)
        {
            return downFrames.TryGetValue(name, out int frame) && frame == Time.frameCount;
        }

        public static bool GetButtonUp(string name)
        {
            return upFrames.TryGetValue(name, out int frame) && frame == Time.frameCount;
        }
    }
}
