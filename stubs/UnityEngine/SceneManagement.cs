// Stand-in for UnityEngine.SceneManagement (Scene, SceneManager, LoadSceneMode): the host's ordered scene list
// (EngineHost.SetScenes), LoadScene/LoadSceneAsync switch at the end of the frame (objects not kept by
// DontDestroyOnLoad destroyed, EngineHost.SceneBuilder builds the new scene, then sceneLoaded is raised).
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        internal int m_Handle;
        internal int m_Index;
        internal string m_Name;

        public string name => m_Name;
        public int buildIndex => m_Index;

        public override bool Equals(object other)
        {
            return other is Scene s && s.m_Handle == m_Handle;
        }

        public override int GetHashCode()
        {
            return m_Handle;
        }
    }

    public class SceneManager
    {
        internal static List<string> s_Scenes = new List<string>();
        internal static string s_Pending;
        internal static AsyncOperation s_PendingOp;
        static Scene s_Active;
        static int s_Handles;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static int sceneCountInBuildSettings => s_Scenes.Count;

        public static Scene GetActiveScene()
        {
            return s_Active;
        }

        public static void LoadScene(string sceneName)
        {
            // While the host has set no scene list, any name is accepted and queued, whereas Unity
            // logs an error for a scene missing from the build settings.
            if (s_Scenes.Count > 0 && !s_Scenes.Contains(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            s_Pending = sceneName;
            s_PendingOp = null;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= s_Scenes.Count)
            {
                Debug.LogError("Cannot load scene: Invalid scene index " + sceneBuildIndex);
                return;
            }
            LoadScene(s_Scenes[sceneBuildIndex]);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            if (s_Pending != sceneName)
            {
                return null;
            }
            s_PendingOp = new AsyncOperation();
            return s_PendingOp;
        }

        internal static void Activate(string name)
        {
            s_PendingOp = null;
            s_Active = new Scene { m_Handle = ++s_Handles, m_Index = s_Scenes.IndexOf(name), m_Name = name };
        }

        internal static void RaiseLoaded()
        {
            sceneLoaded?.Invoke(s_Active, LoadSceneMode.Single);
        }

        internal static void Clear()
        {
            s_Scenes = new List<string>();
            s_Pending = null;
            s_PendingOp = null;
            s_Active = default;
            sceneLoaded = null;
        }
    }
}
