// Stand-in for UnityEngine.Renderer, SpriteRenderer, MeshRenderer, Material, Sprite, Font, TextMesh, Camera,
// CanvasRenderer, GUI, GUIStyle and GUIStyleState: state only, nothing is drawn. Camera.main is the first enabled
// Camera on an active object tagged "MainCamera". Stand-in API: public constructors of Material and Sprite;
// GUI.drawnLabels (the texts GUI.Label drew in the last frame).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Color m_Color = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            m_Color = source.m_Color;
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class Font : Object
    {
    }

    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material m_Material;
        string m_SortingLayerName = "Default";
        int m_SortingOrder;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material();
                }
                return m_Material;
            }
            set { m_Material = value; }
        }

        public string sortingLayerName
        {
            get { return m_SortingLayerName; }
            set { m_SortingLayerName = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        Sprite m_Sprite;
        Color m_Color = Color.white;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class TextMesh : Component
    {
        string m_Text = "";
        int m_FontSize;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public int fontSize
        {
            get { return m_FontSize; }
            set { m_FontSize = value; }
        }
    }

    public sealed class Camera : Behaviour
    {
        float m_OrthographicSize = 5f;

        public float orthographicSize
        {
            get { return m_OrthographicSize; }
            set { m_OrthographicSize = value; }
        }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled)
                    {
                        return cam;
                    }
                }
                return null;
            }
        }
    }

    public sealed class CanvasRenderer : Component
    {
        float m_Alpha = 1f;
        bool m_Fading;
        float m_FadeTarget;
        float m_FadeStart;
        float m_FadeDuration;
        bool m_FadeUnscaled;

        public void SetAlpha(float alpha)
        {
            m_Alpha = alpha;
            // Setting the alpha here also ends any fade in progress; in Unity a CrossFadeAlpha
            // fade is a tween run by the Graphic, and a direct SetAlpha does not stop it.
            m_Fading = false;
        }

        public float GetAlpha()
        {
            if (!m_Fading)
            {
                return m_Alpha;
            }
            // The faded value is worked out from elapsed time on every read, not stepped each
            // frame. Fading from 1 to 0 over 2 seconds and reading 0.5 seconds in gives t = 0.25
            // and alpha 0.75.
            float t = ((m_FadeUnscaled ? Time.unscaledTime : Time.time) - m_FadeStart) / m_FadeDuration;
            if (t < 1f)
            {
                return Mathf.Lerp(m_Alpha, m_FadeTarget, t);
            }
            SetAlpha(m_FadeTarget);
            return m_Alpha;
        }

        internal void Fade(float target, float duration, bool unscaled)
        {
            SetAlpha(GetAlpha());
            if (duration > 0f && m_Alpha != target)
            {
                m_Fading = true;
                m_FadeTarget = target;
                m_FadeDuration = duration;
                m_FadeUnscaled = unscaled;
                m_FadeStart = unscaled ? Time.unscaledTime : Time.time;
            }
            else
            {
                m_Alpha = target;
            }
        }
    }

    public sealed class GUIStyleState
    {
        public Color textColor { get; set; } = Color.black;
    }

    public sealed class GUIStyle
    {
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
    }

    public class GUI
    {
        static readonly List<string> s_Labels = new List<string>();
        static int s_DrawnFrame = -1;

        static GUI()
        {
            EngineHost.Resetting += () =>
            {
                s_Labels.Clear();
                s_DrawnFrame = -1;
            };
        }

        public static List<string> drawnLabels => s_DrawnFrame == Time.frameCount ? s_Labels : new List<string>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            if (s_DrawnFrame != Time.frameCount)
            {
                s_Labels.Clear();
                s_DrawnFrame = Time.frameCount;
            }
            s_Labels.Add(text);
        }
    }
}
