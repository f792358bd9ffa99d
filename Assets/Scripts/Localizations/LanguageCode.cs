/*
 * The languages the main menu's language list offers; the list's values are these names.
 */
namespace Assets.Scripts.Localizations
{
    public enum LanguageCode
    {
        English,
        Russian
    }
}
