/*
 * Exposes LocalizerHelper's internal lookups as extension methods on string keys and localizer
 * delegates, forwarding each call unchanged.
 */
namespace Melvelin.Shared.Localizing.Utilities
{
    public static class LocalizerHelperExtensions
    {
        public static string Localize(this string key) { return LocalizerHelper.Localize(key); }
        public static string Localize(this string key, Languages language)
        {
            return LocalizerHelper.Localize(key, language);
        }
        public static string GetLocalizeFuncKey(this object function) 
        { 
            return LocalizerHelper.GetLocalizeFuncKey(function);
        }
        /// <summary>
        /// The values after language fill the format in order, so f.GetLocalizeFuncValue(lang, "3")
        /// puts 3 into {0}.
        /// </summary>
        public static string GetLocalizeFuncValue(this object function, Languages language, params string[] parameters) 
        {
            return LocalizerHelper.GetLocalizeFuncValue(function, language, parameters);
        }
    }
}
