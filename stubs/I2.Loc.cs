// Stand-in for the I2 Localization asset (I2.Loc): keeps the current language, and only a
// language that is set up (Chinese, English, Indonesian) is taken.
using System;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static readonly string[] languages = { "Chinese", "English", "Indonesian" };
        static string current = "English";

        public static string CurrentLanguage
        {
            get { return current; }
            set
            {
                if (Array.IndexOf(languages, value) < 0) return;
                current = value;
                UnityEngine.Debug.Log("[I2] Language " + value);
            }
        }
    }
}
