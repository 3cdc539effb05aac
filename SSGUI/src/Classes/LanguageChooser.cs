using ZALRANEX;
using SSGUI.Forms;

namespace SSGUI.Classes
{
    /// <summary>
    /// One selectable language.
    /// </summary>
    public sealed class LanguageChoice
    {
        /// <summary>
        /// The tag to hand to the Localizer, or an empty string for "follow the system".
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// What the user sees in the drop down, for example "Svenska" or "English (United States)".
        /// </summary>
        public string DisplayName { get; }

        public LanguageChoice(string code, string displayName)
        {
            Code = code;
            DisplayName = displayName;
        }

        public override string ToString() => DisplayName;
    }

    /// <summary>
    /// Builds the list of languages the user can pick from.
    /// </summary>
    public static class LanguageChoices
    {
        public static List<LanguageChoice> Build(Localizer localizer)
        {
            // Automatic is always the first entry with an empty code; IndexOf relies on it sitting
            // at index 0 and searches from index 1.
            var choices = new List<LanguageChoice>
            {
                new LanguageChoice(string.Empty,
                    localizer.Localize("Automatic: {0}", Capitalize(System.Globalization.CultureInfo.CurrentUICulture.NativeName)))
            };

            //Every locale the application can display, with the language written the way a
            //speaker of it would write it rather than under a translation of its name.
            var localized = new SupportedCultures().Collection.Select(o => new
            {
                o.Code,
                Native = Capitalize(o.Culture.NativeName),
                Name = localizer.Localize(o.Name)
            });

            // Sorted by native name with the current culture's rules, so the order follows the
            // collation of the user's own language.
            foreach (var culture in localized.OrderBy(o => o.Native, StringComparer.CurrentCultureIgnoreCase))
            {
                //A language whose translated name differs from its native one shows both.
                choices.Add(new LanguageChoice(culture.Code, culture.Name.Equals(culture.Native,
                    StringComparison.CurrentCultureIgnoreCase) ? culture.Native : $"{culture.Native} ({culture.Name})"));
            }

            return choices;
        }

        /// <summary>Returns the position of a previously saved code, or of Automatic.</summary>
        public static int IndexOf(IList<LanguageChoice> choices, string code)
        {
            // A blank code or "auto", in any case and with surrounding spaces, selects Automatic.
            if (string.IsNullOrWhiteSpace(code) || code.Trim().Equals("auto", StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }

            try
            {
                //The culture and then each of its parents is looked up in turn, so a
                //regional code falls back to the language it is a variant of.
                var culture = System.Globalization.CultureInfo.GetCultureInfo(code.Trim(), predefinedOnly: true);

                // The walk stops at the invariant culture, whose Name is empty; "sv-FI" tries
                // "sv-FI" and then "sv".
                for (var current = culture; !string.IsNullOrEmpty(current.Name); current = current.Parent)
                {
                    for (int i = 1; i < choices.Count; i++)
                    {
                        if (choices[i].Code.Equals(current.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            return i;
                        }
                    }
                }
            }
            catch (System.Globalization.CultureNotFoundException)
            {
                //A code that no longer names any culture falls back to Automatic.
            }

            return 0;
        }

        private static string Capitalize(string name)
            => string.IsNullOrEmpty(name) ? name : char.ToUpper(name[0], System.Globalization.CultureInfo.CurrentCulture) + name[1..];
    }

    /// <summary>
    /// Raised on every open form when the language changes, so that the code behind a
    /// form can refill anything it builds itself - a status line, a title, a column that
    /// names a fixed set of options - and not only the controls FormLocalizer rewrites.
    /// </summary>
    public interface ILanguageAware
    {
        /// <summary>Called once the new language is in place on the form.</summary>
        void LanguageChanged();
    }

    /// <summary>
    /// The language switch, shared by every window that offers one.
    /// </summary>
    public static class LanguageChooser
    {
        /// <summary>
        /// Asks for a language, then makes it the application's language.
        /// </summary>
        public static bool Choose(IWin32Window owner)
        {
            // The dialog is given the saved language so it can preselect it.
            using var dialog = new FormLanguage(AppSettings.Load().Language);

            //The dialog takes the icon of the window that opened it.
            if (owner is Form parent)
            {
                dialog.Icon = parent.Icon;
            }

            // Cancelling leaves both the current language and the saved setting untouched.
            if (dialog.ShowDialog(owner) != DialogResult.OK)
            {
                return false;
            }

            Apply(dialog.SelectedLanguage);
            return true;
        }

        /// <summary>
        /// Makes the chosen language current, persists it, then translates anything the
        /// application has already displayed.
        /// </summary>
        public static void Apply(string language)
        {
            // The language is set before saving, so a failed save still leaves it in effect and
            // the warning below is shown in the new language.
            Localizer.Default.SetLanguage(language);

            try
            {
                var settings = AppSettings.Load();
                // A null language is stored as empty, which IndexOf reads back as Automatic.
                settings.Language = language ?? string.Empty;
                settings.Save();
            }
            catch (Exception ex)
            {
                // A language issue should never stop the language being applied

                ZALRANEX.Diagnostics.Log.Error("Unable to save the language.", ex);

                MessageBox.Show(Localizer.Default.Localize("The language was changed, but it could not be saved for the next time you start the program. Details are in the log (Help > Open log folder).\r\n\r\n{0}",
                        ex.Message),
                    Localizer.Default.Localize("Language"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // The open forms are copied first so that a form opened or closed by LanguageChanged
            // does not disturb the loop.
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
            {
                // FormLocalizer runs first so that LanguageChanged finds the controls already in
                // the new language.
                FormLocalizer.Apply(form);

                //Anything the form builds in code is out of reach of FormLocalizer.
                (form as ILanguageAware)?.LanguageChanged();
            }
        }
    }
}
