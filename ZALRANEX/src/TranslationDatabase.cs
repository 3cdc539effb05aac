/*
 * Looks up translations of English source text in a read-only SQLite file whose Translation table
 * holds an English column and one column per language. TryGetTranslation asks FindColumns for
 * candidate columns, walking from the given culture to its parents, and checks each column's
 * phrases in that order. The set of language columns is read once on first use. Each column's rows
 * are loaded into a case-insensitive dictionary only when first needed, then kept in _languages
 * for later calls. Read failures are reported through LocalizationDiagnostics and give an empty
 * result instead of throwing.
 */
using Microsoft.Data.Sqlite;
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
    /// Gets translations from the Translations SQLite database that ships with the application.
    /// </summary>
    public class TranslationDatabase
    {
        private const string TableName = "Translation";
        private const string SourceColumn = "English";

        private readonly string _databaseFile;
        private readonly bool _isAvailable;
        private readonly Lazy<HashSet<string>> _languageColumns;
        /// <summary>
        /// Maps a column name to its lazily loaded phrase dictionary; keys ignore case, so "French"
        /// and "french" share one entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, Lazy<Dictionary<string, string>>> _languages =
            new ConcurrentDictionary<string, Lazy<Dictionary<string, string>>>(StringComparer.OrdinalIgnoreCase);

        private static readonly SupportedCultures _supportedCultures = new SupportedCultures();

        // Culture codes whose translations are stored under another code.
        private static readonly Dictionary<string, string> _alternateCodes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["no"] = "nb" // Norwegian
        };

        /// <summary>
        /// Creates a TranslationDatabase for the specified SQLite file.
        /// </summary>
        public TranslationDatabase(string databaseFile)
        {
            _databaseFile = databaseFile;
            // Checked once here; if the file is missing, every lookup returns false without
            // opening a connection.
            _isAvailable = File.Exists(databaseFile);

            if (!_isAvailable)
                LocalizationDiagnostics.OnWarning($"The translation database \"{databaseFile}\" was not found. All text will be shown as written in the source code.", null);

            // Lazy defers the schema query until the first lookup rather than running it in the
            // constructor.
            _languageColumns = new Lazy<HashSet<string>>(ReadLanguageColumns);
        }

        private SqliteConnection Open()
        {
            // Pooling is off, so disposing the connection closes the file instead of keeping it
            // open in a pool.
            SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder
            {
                DataSource = _databaseFile,
                Mode = SqliteOpenMode.ReadOnly,
                Pooling = false
            }.ToString());

            connection.Open();
            return connection;
        }

        private HashSet<string> ReadLanguageColumns()
        {
            HashSet<string> columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            if (!_isAvailable)
                return columns;

            try
            {
                using (SqliteConnection connection = Open())
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = "PRAGMA table_info(\"Translation\")";

                    using (SqliteDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                        {
                            // In the table_info result, column 1 is the column name.
                            string column = reader.GetString(1);

                            // Id and the English source column are not languages, so they are
                            // excluded from the candidates.
                            if (!column.Equals("Id", StringComparison.OrdinalIgnoreCase) &&
                                !column.Equals(SourceColumn, StringComparison.OrdinalIgnoreCase))
                                columns.Add(column);
                        }
                }
            }
            catch (Exception ex)
            {
                LocalizationDiagnostics.OnError($"Unable to read the languages from the translation database \"{_databaseFile}\".", ex);
            }

            return columns;
        }

        private Dictionary<string, string> Load(string column)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                using (SqliteConnection connection = Open())
                using (SqliteCommand command = connection.CreateCommand())
                {
                    // Doubles any embedded double quotes so the column name stays a single quoted
                    // identifier in the SQL text.
                    string quoted = $"\"{column.Replace("\"", "\"\"")}\"";
                    command.CommandText = $"SELECT {SourceColumn}, {quoted} FROM {TableName} WHERE {quoted} IS NOT NULL AND {quoted} <> ''";

                    using (SqliteDataReader reader = command.ExecuteReader())
                        while (reader.Read())
                            values[reader.GetString(0)] = reader.GetString(1);
                }
            }
            catch (Exception ex)
            {
                LocalizationDiagnostics.OnError($"Unable to read the \"{column}\" translations from \"{_databaseFile}\".", ex);
            }

            return values;
        }

        // A culture's column is found by its supported name, its code, or its English name.
        // Cultures are checked from the most specific to the most general. As an example, the culture named fr-CA
        // (French Canada) looks first for fr-CA, then for fr (French).
        private IEnumerable<string> FindColumns(CultureInfo culture)
        {
            // The loop stops at the invariant culture, whose Name is empty; for fr-CA it visits
            // fr-CA, then fr.
            for (CultureInfo current = culture; !string.IsNullOrEmpty(current.Name); current = current.Parent)
            {
                string code;
                // For example, "no" becomes "nb", so Norwegian is searched under the nb code and
                // the nb supported name.
                string lookupCode = _alternateCodes.TryGetValue(current.Name, out code) ? code : current.Name;

                List<string> candidateNames = new List<string>();

                CultureInfoSettings supported;
                if (_supportedCultures.TryGetByCode(lookupCode, out supported))
                    candidateNames.Add(supported.Name);

                candidateNames.Add(lookupCode);
                candidateNames.Add(current.EnglishName);

                foreach (string candidate in candidateNames)
                {
                    string match;
                    // HashSet.TryGetValue returns the stored name, so the column keeps its exact
                    // database spelling for the SQL query.
                    if (_languageColumns.Value.TryGetValue(candidate, out match))
                    {
                        yield return match;
                        // Only the first matching name per culture level is yielded, so each level
                        // adds at most one column.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets whether the translation database contains a translation for the specified text in the specified language.
        /// </summary>
        /// <param name="culture">The culture of the language to translate to.</param>
        /// <param name="phrase">The text to translate.</param>
        /// <param name="translation">If the translation was found, contains the translated text.</param>
        public bool TryGetTranslation(CultureInfo culture, string phrase, out string translation)
        {
            translation = null;

            // English cultures return false at once, because the English column is the source text
            // itself.
            if (!_isAvailable || culture.TwoLetterISOLanguageName == "en")
                return false;

            foreach (string column in FindColumns(culture))
            {
                // Wrapping Load in Lazy means concurrent callers share one load per column even if
                // GetOrAdd builds extra wrappers.
                Dictionary<string, string> language = _languages.GetOrAdd(column, c => new Lazy<Dictionary<string, string>>(() => Load(c))).Value;

                if (language.TryGetValue(phrase, out translation))
                    return true;
            }

            translation = null;
            return false;
        }
    }
}
