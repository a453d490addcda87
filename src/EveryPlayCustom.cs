using UnityEngine;
using UnityEngine.Serialization;
#if UNITY_EDITOR
using UnityEditor;

#endif

public class EveryPlayCustom : MonoBehaviour
{
    private bool isRecording;
    private bool isPaused;
    private bool isRecordingFinished;
    public GameObject BtnRecoder;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
    }

    void OnDestroy()
    {
    }

    private void RecordingStopped()
    {
        isRecording = false;
        isRecordingFinished = true;
    }

    private void RecordingStarted()
    {
        isRecording = true;
        isPaused = false;
        isRecordingFinished = false;
    }

    void Update()
    {
    }

    public void StartRecoding()
    {
        
        if (!isRecording)
        {
        }
    }

    public void OnPauseRecoding()
    {
        if (isRecording)
        {
            isPaused = true;
        }
        else if (isPaused)
        {
            isPaused = false;
        }
    }

    public void PlayLastRecording()
    {
        if (isRecordingFinished)
        {
        }
    }

    public void Share()
    {
        if (isRecordingFinished)
        {
        }
    }


    public void ShowServices()
    {
    }
}
