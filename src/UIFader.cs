/*
 * Fades a UI hierarchy by driving the alpha of its child renderers, in one of two ways. Fade takes
 * a FadeSettings bundle and runs a coroutine that activates the root, lerps every CanvasRenderer
 * not listed as an exception from the start alpha to the end alpha, and then sets the root active
 * or inactive from activateRoot. FadeNative instead starts Unity's CrossFadeAlpha on each Graphic.
 * After a real-time delay it sets the root's active state from setRootActive. StopFade halts every
 * coroutine started on this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using System.Security.Cryptography;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.EventSystems;

public class FadeSettings
{
    public GameObject fadeGroupRoot;
    public float startAlpha;
    public float endAlpha;
    public float fadeTime;
    public CanvasRenderer[] fadeExceptions;
    public bool activateRoot;
    public bool ignoreTimeScale = true;
}

public class UIFader : SinglentonMonoBehaviour<UIFader>
{
    public static float standartFadeInTime = 0.2f;
    public static float standartFadeOutTime = 0.3f;
    [HideInInspector]
    public bool canFade = true;

    List<Coroutine> fadingCoroutines = new List<Coroutine>();

    public void StopFade()
    {
        StopAllCoroutines();
    }

    public void Fade(FadeSettings s)
    {
        // When canFade is false, Fade does nothing; FadeNative does not check this flag.
        if (canFade)
            fadingCoroutines.Add(StartCoroutine(fade(s)));
    }

    public void FadeNative(GameObject graphicRoot, float startAlpha, float targetAlpha, float duration, bool setRootActive, List<Graphic> exceptions = null, bool ignoreTimeScale = true)
    {
        if (setRootActive)
            graphicRoot.SetActive(true);

        // GetComponentsInChildren skips inactive children by default, so only children that are
        // active once the root is switched on get faded.
        List<Graphic> graphics = new List<Graphic>(graphicRoot.GetComponentsInChildren<Graphic>());

        if (exceptions != null && graphics != null && graphics.Count > 0)
        {
            for (int i = 0; i < exceptions.Count; i++)
            {
                graphics.Remove(exceptions[i]);
            }
        }

        if (graphics == null || graphics.Count <= 0)
            return;

        float[] prevAlphas = new float[graphics.Count];
        for (int i = 0; i < graphics.Count; i++)
        {
            Color c = graphics[i].color;
            prevAlphas[i] = c.a;
            // The start alpha goes to the renderer, which CrossFadeAlpha animates; the colour keeps
            // its own alpha.
            graphics[i].canvasRenderer.SetAlpha(startAlpha);

            graphics[i].CrossFadeAlpha(targetAlpha, duration, ignoreTimeScale);
        }

        // The delay always counts real time, even when ignoreTimeScale is false; with
        // setRootActive false this hides the root once the fade-out ends.
        StartCoroutine(timeScaleIndependentSeconds(() =>
        {
            graphicRoot.SetActive(setRootActive);
        }, duration));
    }

    IEnumerator timeScaleIndependentSeconds(Action action, float delay)
    {
        yield return new WaitForSecondsRealtime(delay);
        if (action != null)
            action();
    }

    IEnumerator fade(FadeSettings s)
    {
        if (s.fadeGroupRoot == null)
            yield break;

        s.fadeGroupRoot.SetActive(true);

        float t = 0;
        // For example, a fadeTime of 0.2 gives a speed of 5, so at 60 fps t rises by about 0.083
        // per frame and the loop runs about 12 frames; Lerp clamps any overshoot past 1 to
        // endAlpha.
        float speed = 1.0f / s.fadeTime;

        List<CanvasRenderer> renderers = new List<CanvasRenderer>(s.fadeGroupRoot.GetComponentsInChildren<CanvasRenderer>());
        // Let`s remove the exceptions.
        if (s.fadeExceptions != null && s.fadeExceptions.Length > 0)
        {
            for (int i = 0; i < s.fadeExceptions.Length; i++)
            {
                renderers.Remove(s.fadeExceptions[i]);
            }
        }

        while (t < 1.0f)
        {
            t += (s.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) * speed;
            for (int i = 0; i < renderers.Count; i++)
            {
                // A renderer destroyed during the fade compares as null and is skipped.
                if (renderers[i])
                    renderers[i].SetAlpha(Mathf.Lerp(s.startAlpha, s.endAlpha, t));
            }
            yield return null;
        }
        // Let`s set to end values to be sure.
        for (int i = 0; i < renderers.Count; i++)
        {
            if (renderers[i])
                renderers[i].SetAlpha(s.endAlpha);
        }
        // The root may have been destroyed while the loop was yielding.
        if (s.fadeGroupRoot != null)
            s.fadeGroupRoot.SetActive(s.activateRoot);
    }

    public void FadeCanvas()
    {

    }
}
