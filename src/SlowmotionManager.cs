/*
 * Drives one slow-motion effect on Unity's global Time.timeScale through a coroutine that eases
 * the scale down, holds it, then eases it back. CreateSlowmotion stores the params and starts the
 * coroutine only when none is running. The coroutine moves the public state field through its
 * phases and clears the coroutine handle when it ends, while StopSlowmotion cuts it short and sets
 * timeScale to 1. All timing uses unscaled time, so the effect's own pacing is not slowed by the
 * scale it sets.
 */
using System;
using System.Collections;
using UnityEngine;

public class SlowmotionManager : SinglentonMonoBehaviour<SlowmotionManager>
{
    public enum SlowmotionState
    {
        none,
        transitionIn,
        duration,
        transitionOut
    }

    public enum SlowmotionType
    {
        constant,
        eventControlled
    }

    /// <summary>
    /// Settings for one effect; all durations are in real, unscaled seconds, and
    /// targetTimeScaleValue is the scale held between the two transitions.
    /// </summary>
    public class SlowmotionParams
    {
        public Func<bool> eventController;
        public float targetTimeScaleValue = 0.1f;
        public float transitionInDuration = 0.25f;
        public float transitionOutDuration = 0.25f;
        public float targetTimeScaleDuration = 1;

        public SlowmotionParams(float tts, float tid, float d, float tod, Func<bool> ec = null)
        {
            targetTimeScaleValue = tts;
            transitionInDuration = tid;
            targetTimeScaleDuration = d;
            transitionOutDuration = tod;
            eventController = ec;
        }

        /// <summary>
        /// Supplying an eventController makes the hold phase wait on that predicate instead of on
        /// targetTimeScaleDuration.
        /// </summary>
        public SlowmotionType type
        {
            get
            {
                return eventController != null ? SlowmotionType.eventControlled : SlowmotionType.constant;
            }
        }
    }

    public SlowmotionState state;

    private SlowmotionParams savedParams;

    private Coroutine currentSlowmotionCoroutine;

    public bool isRunningSlowmotion;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Does nothing unless an effect is running; otherwise it aborts mid-phase and sets timeScale
    /// to 1 rather than to the value the effect started from.
    /// </summary>
    public void StopSlowmotion()
    {
        if (currentSlowmotionCoroutine != null)
        {
            StopCoroutine(currentSlowmotionCoroutine);
            currentSlowmotionCoroutine = null;
            state = SlowmotionState.none;
            isRunningSlowmotion = false;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
        }
    }

    public void CreateSlowmotion(SlowmotionParams slowmotionParams)
    {
        // The running coroutine read its params into a local when it started, so replacing
        // savedParams here while one is active does not change that run.
        savedParams = slowmotionParams;
        if(state == SlowmotionState.none && currentSlowmotionCoroutine == null)
        {
            currentSlowmotionCoroutine = StartCoroutine(slowmotion());
        }
        else
        {
            Debug.Log("Can't start new slowmotion before completing previous!");
        }
    }

    public void CreateSlowmotion()
    {
    }

    IEnumerator slowmotion()
    {
        SlowmotionParams p = savedParams;
        isRunningSlowmotion = true;

        float startTime = Time.unscaledTime;
        // The scale in effect at start is restored at the end, so an effect started from a scale
        // other than 1 returns to that scale.
        float startTimeScale = Time.timeScale;

        float t = 0;

        state = SlowmotionState.transitionIn;

        // With a zero duration the loop is skipped, so t is never divided by zero and the scale
        // jumps straight to the target. Example: with a start of 1, a target of 0.1 and 0.25 s,
        // after 0.125 s t is 0.5 and timeScale is 0.55.
        while(Time.unscaledTime < startTime + p.transitionInDuration)
        {
            t = (Time.unscaledTime - startTime) * 1 / p.transitionInDuration;

            Time.timeScale = Mathf.Lerp(startTimeScale, p.targetTimeScaleValue, t);
            // Scaling the 0.02 s physics step with timeScale keeps physics updates in step with
            // slowed time; a scale of 0.1 gives 0.002.
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            yield return null;
        }

        // The scale is set exactly after the loop because the last frame usually ends with t below
        // 1.
        Time.timeScale = p.targetTimeScaleValue;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;

        state = SlowmotionState.duration;

        t = 0;

        startTime = Time.unscaledTime;
        if(p.type == SlowmotionType.constant)
        {
            while(Time.unscaledTime < startTime + p.targetTimeScaleDuration)
            {
                yield return null;
            }
        }
        else
        {
            // WaitUntil checks the predicate once per frame, and the hold lasts until it returns
            // true, however long that takes.
            yield return new WaitUntil(p.eventController);
        }

        state = SlowmotionState.transitionOut;

        t = 0;


        startTime = Time.unscaledTime;

        while(Time.unscaledTime < startTime + p.transitionOutDuration)
        {
            t = (Time.unscaledTime - startTime) / p.transitionOutDuration;

            Time.timeScale = Mathf.Lerp(p.targetTimeScaleValue, startTimeScale, t);
            Time.fixedDeltaTime = 0.02f * Time.timeScale;
            yield return null;
        }

        Time.timeScale = startTimeScale;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;

        state = SlowmotionState.none;
        // Clearing the handle and returning state to none lets CreateSlowmotion accept the next
        // effect.
        currentSlowmotionCoroutine = null;
        isRunningSlowmotion = false;
    }
}
