/*
 * Turns a value of the main menu's language list (a LanguageCode name, such as "English") into
 * the language it names.
 */
using System;

namespace Assets.Scripts.Localizations
{
    public static class LocalizationSettings
    {
        public static LanguageCode GetLanguageEnum(string languageName)
        {
            return (LanguageCode)Enum.Parse(typeof(LanguageCode), languageName);
        }
    }
}
