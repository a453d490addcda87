// Stands in for the Google Play Games plugin (GooglePlayGames): PlayGamesPlatform.Activate() makes it the
// Social.Active platform; it is the local social stand-in (UnityEngine.SocialPlatforms.Local: sign-in succeeds,
// scores kept in memory); SetGravityForPopups does nothing.
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public enum Gravity
    {
        TOP,
        BOTTOM,
        LEFT,
        RIGHT,
        CENTER_HORIZONTAL
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        private static PlayGamesPlatform instance;

        static PlayGamesPlatform()
        {
            EngineHost.Resetting += () => instance = null;
        }

        public static PlayGamesPlatform Activate()
        {
            instance ??= new PlayGamesPlatform();
            Social.Active = instance;
            return instance;
        }

        public void SetGravityForPopups(Gravity gravity)
        {
        }
    }
}
