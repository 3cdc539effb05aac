using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRANEX
{
    /// <summary>
    /// The languages the programs offer: English, the language of the source text, and the
    /// languages that Translations.db holds.
    /// </summary>
    public class SupportedCultures
    {
        public List<CultureInfoSettings> Collection { get; } = new List<CultureInfoSettings>
        {
            new CultureInfoSettings("en", "English"),
            new CultureInfoSettings("de", "German")
        };

        /// <summary>
        /// Finds a language by its code, ignoring case.
        /// </summary>
        public bool TryGetByCode(string code, out CultureInfoSettings culture)
        {
            culture = Collection.FirstOrDefault(o => o.Code.Equals(code, StringComparison.OrdinalIgnoreCase));
            return culture != null;
        }
    }
}
