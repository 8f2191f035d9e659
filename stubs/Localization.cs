// Stand-in for the support framework's translation service: it reads Translations.txt beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace HP.SupportFramework.Localization
{
    public class Translations
    {
        private static Translations _instance;
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>();

        public static Translations Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Translations();
                }
                return _instance;
            }
        }

        private Translations()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Translations.txt");
            if (!File.Exists(file))
            {
                return;
            }
            // One key=value a line; the value keeps any later '='.
            foreach (string line in File.ReadAllLines(file))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    _texts[line.Substring(0, split).Trim()] = line.Substring(split + 1);
                }
            }
        }

        /// <summary>Gives the text for the key, or the key itself when the file lacks it.</summary>
        public string GetTranslationFromKey(string key)
        {
            string text;
            return _texts.TryGetValue(key, out text) ? text : key;
        }
    }
}
