using System;
using System.IO;
using System.Runtime.CompilerServices;

static class Setup
{
    // Each test process keeps its PlayerPrefs file apart, so runs side by side don't share one.
    [ModuleInitializer]
    internal static void PlayerPrefsFolder()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH",
            Path.Combine(Path.GetTempPath(), "stickman-tests-" + Environment.ProcessId));
    }
}
