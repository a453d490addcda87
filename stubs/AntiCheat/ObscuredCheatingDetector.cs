// Stands in for the Anti-Cheat Toolkit's ObscuredCheatingDetector (CodeStage.AntiCheat.Detectors) and the
// ObscuredTypes namespace (empty: no type of it is used). Nothing is ever detected by itself.
// Stand-in-only API: static void FireDetection() — reports a cheat to the running detection's callback, once.
using UnityEngine;
using UnityEngine.Events;

namespace CodeStage.AntiCheat.ObscuredTypes
{
}

namespace CodeStage.AntiCheat.Detectors
{
    public abstract class ActDetectorBase : MonoBehaviour
    {
    }

    public class ObscuredCheatingDetector : ActDetectorBase
    {
        private static UnityAction detected;

        static ObscuredCheatingDetector()
        {
            EngineHost.Resetting += () => detected = null;
        }

        public static void StartDetection(UnityAction callback)
        {
            detected = callback;
        }

        public static void FireDetection()
        {
            UnityAction callback = detected;
            detected = null;
            callback?.Invoke();
        }
    }
}
