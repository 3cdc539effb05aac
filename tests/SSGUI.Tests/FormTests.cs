/*
 * Builds SSGUI's windows and settings in-process and checks what they show and store. The
 * constructor points AppSettings at a new temporary folder, and Dispose puts the language back to
 * English and deletes that folder. Each test therefore starts with no saved settings. Private
 * controls and methods are reached by reflection.
 */
using System.Reflection;
using NTDLS.EmbeddedResource;
using SSGUI.Classes;
using SSGUI.Forms;
using Xunit;
using ZALRANEX;
using ZALRANEX.ADO;

// The forms, the default Localizer and the settings folder are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SSGUI.Tests
{
    /// <summary>
    /// SSGUI's windows and settings, under Mono.
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder with a
        /// random name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public FormTests()
        {
            // Everything the tests save or load goes to this folder rather than to the real
            // settings location.
            AppSettings.Directory = folder;
        }

        public void Dispose()
        {
            // The language is reset before the folder is removed, so a failed test cannot leave
            // German in place for the next one.
            Localizer.Default.SetLanguage("en");
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Reads a private instance field by name; a missing field makes GetValue run on null and
        /// the test fails with an exception.
        /// </summary>
        private static T Field<T>(Form form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(form)!;

        [Fact]
        public void FormLocalizer_switches_the_main_window_to_a_language_and_back()
        {
            // English is set first because the assertion on "File" and the later return to English
            // depend on it.
            Localizer.Default.SetLanguage("en");
            using var form = new FormMain();
            var menu = Field<MenuStrip>(form, "menuStripMain");
            var tabPage = Field<TabPage>(form, "tabPageObjects");
            var contextItem = Field<ToolStripMenuItem>(form, "menuItemExpandAll");
            var checkBox = Field<CheckBox>(form, "checkBoxScriptTables");
            Assert.Equal("File", menu.Items[0].Text);

            // The form is not shown, so it is not among the open forms that Apply translates.
            LanguageChooser.Apply("de");
            // The form has to be translated on its own, and LanguageChanged has to run for the
            // parts outside FormLocalizer, such as the window title.
            FormLocalizer.Apply(form);
            form.LanguageChanged();
            // Choosing a language through LanguageChooser also saves it to the settings file.
            Assert.Equal("de", AppSettings.Load().Language);
            Assert.Equal("Datei", menu.Items[0].Text);
            Assert.Equal("Beenden", ((ToolStripMenuItem)menu.Items[0]).DropDownItems.Cast<ToolStripItem>().Last().Text);
            Assert.Equal("Objekte", tabPage.Text);
            Assert.Equal("Alle erweitern", contextItem.Text);
            Assert.Equal("Velnorel: SQL-Skriptgenerator", form.Text);
            // SourceText keeps the English source text of a control even while the German
            // translation is shown.
            Assert.Equal("Tables", FormLocalizer.SourceText(checkBox, nameof(Control.Text)));

            // Switching back uses the localizer directly and translates the same form again, and
            // every control returns to its English text.
            Localizer.Default.SetLanguage("en");
            FormLocalizer.Apply(form);
            Assert.Equal("File", menu.Items[0].Text);
            Assert.Equal("Objects", tabPage.Text);
            Assert.Equal("Tables", checkBox.Text);
        }

        [Fact]
        public void The_language_list_offers_Automatic_and_the_languages_and_finds_a_saved_code()
        {
            var choices = LanguageChoices.Build(Localizer.Default);

            // The first choice is Automatic, with an empty code; the languages follow it.
            Assert.Equal(string.Empty, choices[0].Code);
            Assert.Equal(new[] { "de", "en" }, choices.Skip(1).Select(o => o.Code).OrderBy(o => o));
            // A regional code such as de-AT falls back to the entry for its language.
            Assert.Equal(choices.FindIndex(o => o.Code == "de"), LanguageChoices.IndexOf(choices, "de-AT"));
            // A padded AUTO, a language with no translation and an unknown code all give index 0,
            // the Automatic entry.
            Assert.Equal(0, LanguageChoices.IndexOf(choices, " AUTO "));
            Assert.Equal(0, LanguageChoices.IndexOf(choices, "fr"));
            Assert.Equal(0, LanguageChoices.IndexOf(choices, "no-such-language"));
        }

        [Fact]
        public void The_connect_dialog_gives_back_what_it_was_given_and_starts_with_the_last_server()
        {
            // Three servers are remembered, and the third repeats the first with different case.
            var settings = AppSettings.Load();
            settings.RememberServer(new AppSettings.SavedServer { ServerName = "db1", Database = "Shop", Username = "sa", Password = "secret", SSLConnection = true });
            settings.RememberServer(new AppSettings.SavedServer { ServerName = "db2", Database = "Sales", IntegratedSecurity = true, Username = "x", Password = "y" });
            settings.RememberServer(new AppSettings.SavedServer { ServerName = "DB1", Database = "Shop2", Username = "sa", Password = "secret" });
            settings.Save();

            // The password is kept protected in the file and read back.
            Assert.DoesNotContain("secret", File.ReadAllText(AppSettings.FilePath));
            var loaded = AppSettings.Load();
            Assert.Equal("DB1", loaded.LastServerName);
            // The repeat DB1 replaced db1 regardless of case and moved to the end, so the list is
            // db2, DB1 and DB1 is the last server.
            Assert.Equal(new[] { "db2", "DB1" }, loaded.Servers.Select(o => o.ServerName));
            Assert.Equal("secret", loaded.Servers[1].Password);
            // The entry saved with integrated security comes back without the password it was
            // given.
            Assert.Null(loaded.Servers[0].Password);

            using (var dialog = new FormSQLConnect())
            {
                // Given no connection info, the dialog starts from the last server, and the saved
                // password is filled in.
                dialog.SetConnectionInfo(null);
                var info = dialog.ConnectionInfo;
                Assert.Equal(("DB1", "Shop2", "sa", "secret", false), (info.ServerName, info.DatabaseName, info.Username, info.Password, info.UseIntegratedSecurity));
            }

            // A connection given to the dialog comes back with the same connection string, so the
            // dialog keeps every setting in it.
            var given = new SQLConnectionAttributes { ApplicationName = AppSettings.AppName, ServerName = "db3", DatabaseName = "Hr", Username = "app", Password = "pw", UseSSLConnection = true };
            using (var dialog = new FormSQLConnect())
            {
                dialog.SetConnectionInfo(given);
                Assert.Equal(given.ConnectionString, dialog.ConnectionInfo.ConnectionString);
            }
        }

        [Fact]
        public void An_opened_profile_enables_the_options_of_its_own_output_mode()
        {
            using var form = new FormMain();
            // ApplyOptions is private and is called by reflection with a profile loaded from YAML.
            var applyOptions = typeof(FormMain).GetMethod("ApplyOptions", BindingFlags.NonPublic | BindingFlags.Instance)!;
            var outputFile = Field<TextBox>(form, "textBoxOutputFile");
            var outputDirectory = Field<TextBox>(form, "textBoxOutputDirectory");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, "profile.yaml");

            // With ScriptToIndividualFiles false the path goes to the file box, which is enabled,
            // and the directory box is disabled.
            File.WriteAllText(path, "DestinationOptions:\n  DestinationPath: /out/all.sql\n  ScriptToIndividualFiles: false\n");
            applyOptions.Invoke(form, new object[] { GenerationProfile.Load(path) });
            Assert.Equal(("/out/all.sql", true, false), (outputFile.Text, outputFile.Enabled, outputDirectory.Enabled));

            // With ScriptToIndividualFiles true the enabled boxes swap and the path goes to the
            // directory box.
            File.WriteAllText(path, "DestinationOptions:\n  DestinationPath: /out\n  ScriptToIndividualFiles: true\n");
            applyOptions.Invoke(form, new object[] { GenerationProfile.Load(path) });
            Assert.Equal(("/out", false, true), (outputDirectory.Text, outputFile.Enabled, outputDirectory.Enabled));
        }

        [Fact]
        public void The_embedded_scripts_are_found_from_SSGUI()
        {
            // The scripts are read through EmbeddedResourceReader from the test process, and each
            // must contain a word that belongs to its text.
            Assert.Contains("@Type", EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"));
            Assert.Contains("PrincipalName", EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseSchemas.sql"));
        }
    }
}
