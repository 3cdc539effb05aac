/*
 * Checks Localizer against small SQLite translation databases built for each test. It covers which
 * column a culture reads, the fallback to the English key, formatting with arguments, warnings
 * routed through LocalizationDiagnostics.OnWarning, and that the shipped database covers every
 * offered culture.
 */
using System.Globalization;
using Microsoft.Data.Sqlite;
using Xunit;

namespace ZALRANEX.Tests
{
    public class LocalizationTests
    {
        /// <summary>
        /// A translation database of its own: a column named by language name, one by code, and
        /// one named "en" that English must never read.
        /// </summary>
        private static string CreateDatabase()
        {
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "Translations.db");
            // Pooling=False means the file is not held by a pooled connection once the using block
            // ends.
            using (var connection = new SqliteConnection($"Data Source={path};Pooling=False"))
            {
                connection.Open();
                using var command = connection.CreateCommand();
                // The second row's German text refers to {2}, which a call with two arguments
                // cannot fill. Its nb and en cells are NULL.
                command.CommandText = """
                    CREATE TABLE Translation (Id INTEGER PRIMARY KEY, English TEXT, German TEXT, nb TEXT, en TEXT);
                    INSERT INTO Translation (English, German, nb, en) VALUES ('Tables', 'Tabellen', 'Tabeller', 'Tablez');
                    INSERT INTO Translation (English, German, nb, en) VALUES ('{0} of {1}', '{0} von {2}', NULL, NULL);
                    """;
                command.ExecuteNonQuery();
            }
            return path;
        }

        [Fact]
        public void Lookups_fall_back_by_culture_and_English_is_never_looked_up()
        {
            var localizer = new Localizer(CreateDatabase());

            // de-AT reads the German column although no column is named for the region. A text
            // with no row comes back unchanged.
            localizer.Culture = new CultureInfo("de-AT");
            Assert.Equal("Tabellen", localizer.Localize("Tables"));
            Assert.Equal("Views", localizer.Localize("Views"));

            // The culture "no" reads the column named nb.
            localizer.Culture = new CultureInfo("no");
            Assert.Equal("Tabeller", localizer.Localize("Tables"));

            // English returns the key itself, even though the en column holds a different text.
            localizer.Culture = new CultureInfo("en-GB");
            Assert.Equal("Tables", localizer.Localize("Tables"));
        }

        [Fact]
        public void A_translation_that_cannot_be_formatted_gives_the_English_text_and_a_warning()
        {
            var warnings = new List<string>();
            // OnWarning is a static hook shared by the process, so it is restored in finally.
            var original = LocalizationDiagnostics.OnWarning;
            LocalizationDiagnostics.OnWarning = (message, exception) => warnings.Add(message);
            try
            {
                var localizer = new Localizer(CreateDatabase()) { Culture = new CultureInfo("de") };

                // The German text fails to format, so the English key is formatted instead and
                // exactly one warning is raised.
                Assert.Equal("1 of 2", localizer.Localize("{0} of {1}", 1, 2));
                Assert.Single(warnings);

                // A missing database file and an unknown language each add one warning. The failed
                // SetLanguage also leaves Culture null.
                new Localizer(Path.Combine(Path.GetTempPath(), "missing", "Translations.db"));
                localizer.SetLanguage("not-a-language");
                Assert.Equal(3, warnings.Count);
                Assert.Null(localizer.Culture);
            }
            finally
            {
                LocalizationDiagnostics.OnWarning = original;
            }
        }

        [Fact]
        public void The_shipped_database_translates_into_every_language_offered()
        {
            var localizer = new Localizer(Localizer.DefaultDatabaseFile);

            // English is skipped because it is never looked up. Every other offered culture must
            // change a known message.
            foreach (var culture in new SupportedCultures().Collection.Where(o => o.Code != "en"))
            {
                localizer.Culture = culture.Culture;
                Assert.NotEqual("A server name was not specified.", localizer.Localize("A server name was not specified."));
            }
        }
    }
}
