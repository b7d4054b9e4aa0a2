// Stand-in for a localization asset (SmartLocalization, not the asset): answers each key from the
// game's strings file, Localization/Language.en.txt beside the built program, one "key=value" a line.
using System;
using System.Collections.Generic;
using System.IO;

namespace SmartLocalization
{
    public class LanguageManager
    {
        private static LanguageManager instance;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static LanguageManager Instance { get { return instance == null ? instance = new LanguageManager() : instance; } }

        private LanguageManager()
        {
            foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization", "Language.en.txt")))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
        }

        public string GetTextValue(string key) { return values.TryGetValue(key, out string value) ? value : null; }
    }
}
