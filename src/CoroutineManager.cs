/*
 * Runs callbacks after a delay using Unity coroutines hosted on one singleton object. Each
 * RunAction-style method starts a coroutine that waits a frame count or unscaled seconds, then
 * invokes the action if it is not null. whileLoop only builds a per-frame loop, which callers must
 * start themselves.
 */
using System;
using System.Collections;
using UnityEngine;

public class CoroutineManager : SinglentonMonoBehaviour<CoroutineManager>{
    public CoroutineManager() {}

    protected override void Awake () {
        base.Awake();
    }

    protected override void OnDestroy () {
        base.OnDestroy();
    }
    public Coroutine RunAction(Action action, long ticks){
        return StartCoroutine(runAction(action,ticks));
    }
    public Coroutine RunAction(Action action, float timeDelay){
        return StartCoroutine(runAction(action,timeDelay));
    }
    public Coroutine RunActionNonDeltaTime(Action action, float timeDelay){
        return StartCoroutine(runActionNonDeltaTime(action,timeDelay));
    }
    /// <summary>
    /// Callers must pass this to StartCoroutine. With parameter 0, comparer p&lt;1 and increment
    /// p+0.5, the action gets 0 and then 0.5 on successive frames.
    /// </summary>
    public IEnumerator whileLoop(float parameter, Func<float, bool> comparer, Func<float, float> increment, Action<float> action) {
        while (comparer (parameter)) {
            if(action != null){
                action (parameter);
            }
            parameter = increment (parameter);
            yield return null;
        }
    }
    /// <summary>
    /// With ticks 3 the action runs after three frame yields. A tick count of zero or less runs it
    /// at once, inside StartCoroutine.
    /// </summary>
    IEnumerator runAction(Action action, long ticks){
        int i = 0;
        while(i<ticks){
            yield return null;
            i++;
        }
        if(action != null){
            action();
        }
    }
    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the delay still elapses while the game is
    /// paused.
    /// </summary>
    IEnumerator runAction(Action action, float timeDelay){
        yield return new WaitForSecondsRealtime(timeDelay);
        if(action != null){
            action();
        }
    }
    IEnumerator runActionNonDeltaTime(Action action, float timeDelay){
        yield return new WaitForSecondsRealtime(timeDelay);
        if(action != null){
            action();
        }
    }
}
