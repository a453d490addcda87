// Stands in for ProCamera2D (Luis Pedro Fonseca): the camera keeps its targets and its screen size and, each
// LateUpdate, moves at once to the targets' weighted centre (no smoothing); sizes are set at once (no easing).
// Stand-in-only API: float ScreenSize { get; } (the last size asked for).
// ProCamera2DCinematics reports playing for Duration seconds of game time after Play(), until Stop().
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    /// <summary>
    /// Keeps camera targets, a screen-size number and a cinematics timer in plain fields; each
    /// LateUpdate's Move takes the influence-weighted mean of live targets, keeping an axis whose
    /// influences sum to zero.
    /// </summary>
    public enum EaseType
    {
        EaseInOut,
        EaseOut,
        EaseIn,
        Linear
    }

    [System.Serializable]
    public class CameraTarget
    {
        public Transform TargetTransform;
        public float TargetInfluenceH = 1f;
        public float TargetInfluenceV = 1f;
        public Vector2 TargetOffset;
    }

    public class BasePC2D : MonoBehaviour
    {
    }

    public class ProCamera2D : MonoBehaviour
    {
        private static ProCamera2D instance;

        public List<CameraTarget> CameraTargets = new List<CameraTarget>();
        [SerializeField]
        private float screenSize = 10f;

        public float ScreenSize
        {
            get { return screenSize; }
        }

        public static ProCamera2D Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<ProCamera2D>();
                }
                return instance;
            }
            set
            {
                instance = value;
            }
        }

        static ProCamera2D()
        {
            EngineHost.Resetting += () => instance = null;
        }

        private void Awake()
        {
            instance = this;
        }

        private void LateUpdate()
        {
            Move(Time.deltaTime);
        }

        /// <summary>
        /// The duration argument is ignored, so the target has full influence at once; the real
        /// ProCamera2D ramps a new target's influence up over that duration.
        /// </summary>
        public CameraTarget AddCameraTarget(Transform targetTransform, float targetInfluenceH = 1f, float targetInfluenceV = 1f, float duration = 0f, Vector2 targetOffset = default(Vector2))
        {
            CameraTarget target = new CameraTarget { TargetTransform = targetTransform, TargetInfluenceH = targetInfluenceH, TargetInfluenceV = targetInfluenceV, TargetOffset = targetOffset };
            CameraTargets.Add(target);
            return target;
        }

        public void RemoveCameraTarget(Transform targetTransform, float duration = 0f)
        {
            CameraTargets.RemoveAll(t => t.TargetTransform == targetTransform);
        }

        public void RemoveAllCameraTargets(float duration = 0f)
        {
            CameraTargets.Clear();
        }

        /// <summary>
        /// Only the stored number changes; the real one resizes the camera itself.
        /// </summary>
        public void UpdateScreenSize(float newSize, float duration = 0f, EaseType easeType = EaseType.EaseInOut)
        {
            screenSize = newSize;
        }

        public void MoveCameraInstantlyToPosition(Vector2 cameraPos)
        {
            transform.position = new Vector3(cameraPos.x, cameraPos.y, transform.position.z);
        }

        public void Move(float deltaTime)
        {
            float x = 0f, y = 0f, h = 0f, v = 0f;
            foreach (CameraTarget target in CameraTargets)
            {
                if (target.TargetTransform != null)
                {
                    x += (target.TargetTransform.position.x + target.TargetOffset.x) * target.TargetInfluenceH;
                    y += (target.TargetTransform.position.y + target.TargetOffset.y) * target.TargetInfluenceV;
                    h += target.TargetInfluenceH;
                    v += target.TargetInfluenceV;
                }
            }
            Vector3 position = transform.position;
            transform.position = new Vector3(h > 0f ? x / h : position.x, v > 0f ? y / v : position.y, position.z);
        }
    }

    public class ProCamera2DCinematics : BasePC2D
    {
        public float Duration = 3f;
        private float endTime = -1f;

        public bool IsPlaying
        {
            get { return Time.time < endTime; }
        }

        public void Play()
        {
            endTime = Time.time + Duration;
        }

        public void Stop()
        {
            endTime = -1f;
        }
    }
}
