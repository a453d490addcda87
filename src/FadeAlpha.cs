using UnityEngine;
using UnityEngine.UI;

public class FadeAlpha : MonoBehaviour
{
    [SerializeField] private AnimationCurve fadeCurve;

    private Image _renderer;
    private Color _color;

    private float _timer;

    private void Awake()
    {
        _renderer = GetComponent<Image>();
        // The alpha goes to this Image's own colour, not to its material, which may be shared by
        // every Image using it.
        _color = _renderer.color;
    }

    private void Update()
    {
        _timer += Time.deltaTime;
        // The curve is read with seconds since Awake, so its time axis is in seconds and the last
        // key holds after it ends.
        _color.a = fadeCurve.Evaluate(_timer);
        _renderer.color = _color;
    }
}
