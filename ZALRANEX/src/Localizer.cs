using ZALRANEX.Diagnostics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace ZALRANEX
{
    /// <summary>
    /// Provides translation services.
    /// </summary>
    public class Localizer
    {
        private static Localizer _default;
        private readonly TranslationDatabase _database;

        /// <summary>
        /// Gets a value indicating whether text should be considered for translation.
        /// Returns false for empty text, hyperlinks, and other things that are not meant for translation.
        /// </summary>
        /// <param name="text">The text to consider.</param>
        public static bool IsTranslatable(string text)
        {
            // Null, empty and whitespace-only text has nothing to translate, so it is rejected
            // before trimming.
            if (string.IsNullOrWhiteSpace(text))
                return false;

            string candidate = text.Trim();

            if (candidate.StartsWith("www.", StringComparison.OrdinalIgnoreCase) || candidate.Contains("://"))
                return false;

            // Text made only of digits, punctuation or symbols, such as "42" or "--", has no
            // letter and is not translated.
            foreach (char c in candidate)
                if (char.IsLetter(c))
                    return true;

            return false;
        }

        /// <summary>
        /// Gets the default file for the translation database - Translations.db in the Translations folder
        /// of the application's folder.
        /// </summary>
        public static string DefaultDatabaseFile
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Translations", "Translations.db"); }
        }

        /// <summary>
        /// Gets or sets the default Localizer, which uses the culture info for the current UI culture.
        /// </summary>
        public static Localizer Default
        {
            // Created on first use from the file beside the application; the check and assignment
            // are not synchronized, so two threads may each build one and the last assignment
            // wins.
            get { return _default ?? (_default = new Localizer(DefaultDatabaseFile)); }
            set { _default = value; }
        }

        /// <summary>
        /// Keys whose formatting failure has already been logged, so each bad key is warned about
        /// once per Localizer.
        /// </summary>
        private readonly ConcurrentDictionary<string, bool> _reported = new ConcurrentDictionary<string, bool>();

        /// <summary>
        /// Creates a Localizer using the specified database file.
        /// </summary>
        /// <param name="databaseFile">The path to the translation database file.</param>
        public Localizer(string databaseFile)
        {
            _database = new TranslationDatabase(databaseFile);
        }

        /// <summary>
        /// Gets or sets the CultureInfo to use for translations. <c>null</c> uses <see cref="CultureInfo.CurrentUICulture"/>, which means the Windows language.
        /// </summary>
        public CultureInfo Culture { get; set; }

        /// <summary>
        /// Changes the language of the program.
        /// </summary>
        /// <param name="cultureName">The name of the CultureInfo to use, or "auto" for the Windows language.</param>
        public void SetLanguage(string cultureName)
        {
            // A missing name or "auto" clears Culture so that the current UI culture is followed
            // from then on.
            if (string.IsNullOrWhiteSpace(cultureName) || cultureName.Trim().Equals("auto", StringComparison.OrdinalIgnoreCase))
            {
                Culture = null;
                return;
            }

            try
            {
                // The second argument makes only predefined cultures valid; an unknown or made-up
                // name throws CultureNotFoundException instead of creating a custom culture.
                Culture = CultureInfo.GetCultureInfo(cultureName.Trim(), true);
            }
            catch (CultureNotFoundException ex)
            {
                LocalizationDiagnostics.OnWarning($"\"{cultureName}\" is not a language that can be used. The Windows language will be used.", ex);
                Culture = null;
            }
        }

        /// <summary>
        /// Read on every lookup, so a change to CurrentUICulture takes effect on the next call
        /// while Culture is null.
        /// </summary>
        private CultureInfo EffectiveCulture => Culture ?? CultureInfo.CurrentUICulture;

        /// <summary>
        /// Translates the specified text.
        /// </summary>
        public string Localize(string key)
        {
            // Null and empty keys are returned unchanged without a database lookup.
            if (string.IsNullOrEmpty(key))
                return key;

            string translation;
            if (_database.TryGetTranslation(EffectiveCulture, key, out translation))
                return translation;

            return key;
        }

        /// <summary>
        /// Translates the specified text and uses optional arguments to format the text.
        /// </summary>
        public string Localize(string key, params object[] args)
        {
            if (string.IsNullOrEmpty(key))
                return key;

            string pattern = Localize(key);

            try
            {
                // A translation can carry placeholders that don't match args, such as "{2}" with
                // only two arguments, which throws FormatException.
                return string.Format(pattern, args);
            }
            catch (FormatException ex)
            {
                Report(key, $"The translation for \"{key}\" cannot be formatted, so the original text is used.", ex);

                try
                {
                    // Falls back to formatting the untranslated key with the same arguments; if
                    // that fails too, the raw key is returned unformatted.
                    return string.Format(key, args);
                }
                catch (FormatException)
                {
                    return key;
                }
            }
        }

        private void Report(string key, string message, Exception ex)
        {
            if (_reported.TryAdd(key, true))
                LocalizationDiagnostics.OnWarning(message, ex);
        }
    }
}
