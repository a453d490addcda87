// Stands in for the Spine runtime (Esoteric Software, namespace Spine.Unity): SkeletonAnimation keeps the name of
// the animation set on it (nothing is drawn); SpineAnimation is the inspector attribute. No stand-in-only API.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        [SerializeField]
        private string _animationName;

        public string AnimationName
        {
            get { return _animationName; }
            set { _animationName = value; }
        }
    }

    public abstract class SpineAttributeBase : PropertyAttribute
    {
    }

    public class SpineAnimation : SpineAttributeBase
    {
        public SpineAnimation(string startsWith = "", string dataField = "", bool includeNone = true, bool fallbackToTextField = false)
        {
        }
    }
}
