// Stand-in for Unity's Application, written for this project; not Unity's code.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Where PlayerPrefs.Save writes; the working folder unless the host sets another.</summary>
        public static string persistentDataPath = Environment.CurrentDirectory;

        /// <summary>From the current culture: es is Spanish, en English, others their own value or Unknown.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentCulture;
                while (!culture.IsNeutralCulture && culture.Parent != CultureInfo.InvariantCulture) culture = culture.Parent;
                return Enum.TryParse(culture.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }
    }
}
