// Stands in for DevOne LocalAnalytic: a plain singleton that, when first reached in a run (after each engine reset),
// counts one app launch and, on a new calendar day, one more launch day, both kept in PlayerPrefs.
// Stand-in-only API: static void Relaunch() — the next Instance counts a new launch (an app restart keeping prefs).
using System;
using UnityEngine;

namespace DevOne.LocalAnalytic
{
    public class LocalAnalytic
    {
        private static LocalAnalytic instance;
        private readonly bool firstPlayInDay;

        public int logAppNumber { get; private set; }
        public int logAppDay { get; private set; }

        public static LocalAnalytic Instance
        {
            get { return instance ??= new LocalAnalytic(); }
        }

        static LocalAnalytic()
        {
            EngineHost.Resetting += Relaunch;
        }

        private LocalAnalytic()
        {
            logAppNumber = PlayerPrefs.GetInt("LocalAnalytic_AppNumber", 0) + 1;
            PlayerPrefs.SetInt("LocalAnalytic_AppNumber", logAppNumber);
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            logAppDay = PlayerPrefs.GetInt("LocalAnalytic_AppDay", 0);
            firstPlayInDay = PlayerPrefs.GetString("LocalAnalytic_LastDay", "") != today;
            if (firstPlayInDay)
            {
                logAppDay++;
                PlayerPrefs.SetInt("LocalAnalytic_AppDay", logAppDay);
                PlayerPrefs.SetString("LocalAnalytic_LastDay", today);
            }
        }

        public static void Relaunch()
        {
            instance = null;
        }

        public bool IsFirstPlayInDay()
        {
            return firstPlayInDay;
        }
    }
}
