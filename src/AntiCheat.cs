/*
 * Registers a callback with the obscured-types cheating detector at Start; the callback just sets
 * a private flag when cheating is reported.
 */
using CodeStage.AntiCheat.Detectors;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Events;

public class AntiCheat : MonoBehaviour
{
    private bool CheaterDetected;

    private void Start()
    {
        ObscuredCheatingDetector.StartDetection(OncheaterDetected);
    }

    private void OncheaterDetected()
    {
        CheaterDetected = true;
    }
}
