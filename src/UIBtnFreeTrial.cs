using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Empty behaviour; the coroutine here is never started.
/// </summary>
public class UIBtnFreeTrial : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    IEnumerator CheckFreeTrial() {
        yield return new WaitForSecondsRealtime(1f);

        
    }
}
