// A small working replacement for SmartLocalization's LanguageManager: it loads the game's texts
// from Languages/<code>.txt beside the program, one key=value a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;
        readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance => instance ??= new LanguageManager();
        public static bool HasInstance => instance != null;
        public event Action<LanguageManager> OnChangeLanguage;

        public string GetSystemLanguageEnglishName() =>
            new CultureInfo(CultureInfo.CurrentCulture.TwoLetterISOLanguageName).EnglishName;

        public void ChangeLanguage(string languageCode)
        {
            texts.Clear();
            foreach (var line in File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Languages", languageCode + ".txt")))
            {
                int split = line.IndexOf('=');
                if (split > 0) texts[line.Substring(0, split)] = line.Substring(split + 1);
            }
            OnChangeLanguage?.Invoke(this);
        }

        public string GetTextValue(string key) => texts.TryGetValue(key, out var value) ? value : null;
    }
}
