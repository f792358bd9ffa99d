/*
 * The texts the client shows, by key. They are read from plain text files shipped beside the
 * client, Resources/Language/<LanguageCode>.txt under AppContext.BaseDirectory, one "key = text"
 * a line (blank lines and lines starting with # are skipped, \n in a text is a line break).
 * English is read first and the chosen language's file over it, so a key or a whole file that a
 * language lacks shows the English text. A key with no text at all gives the key itself and a
 * warning. The language starts as English.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Assets.Scripts.Localizations
{
    public static class Language
    {
        private static volatile Dictionary<string, string> _texts;

        static Language()
        {
            SwitchLanguage(LanguageCode.English);
        }

        public static LanguageCode CurrentLanguage { get; private set; }

        public static string Get(string key)
        {
            string text;
            if (TryGet(key, out text))
                return text;

            Logger.LogWarning("No text for the language key " + key);
            return key;
        }

        public static bool TryGet(string key, out string text)
        {
            return _texts.TryGetValue(key, out text);
        }

        public static void SwitchLanguage(LanguageCode language)
        {
            var texts = new Dictionary<string, string>();
            Read(GetPath(LanguageCode.English), texts);
            if (language != LanguageCode.English && File.Exists(GetPath(language)))
                Read(GetPath(language), texts);

            _texts = texts;
            CurrentLanguage = language;
        }

        private static string GetPath(LanguageCode language)
        {
            return Path.Combine(AppContext.BaseDirectory, "Resources", "Language", language + ".txt");
        }

        private static void Read(string path, Dictionary<string, string> texts)
        {
            foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
            {
                var separator = line.IndexOf('=');
                if (line.StartsWith("#") || separator < 0)
                    continue;

                var key = line.Substring(0, separator).Trim();
                texts[key] = line.Substring(separator + 1).Trim().Replace("\\n", "\n");
            }
        }
    }
}
