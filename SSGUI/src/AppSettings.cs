using Newtonsoft.Json;
using ZALRANEX.Attributes;
using ZALRANEX.Diagnostics;
using ZALRANEX.Security;

namespace SSGUI
{
    /// <summary>
    /// Settings remembered between runs, stored in the user's application data folder.
    /// </summary>
    public class AppSettings
    {
        /// <summary>
        /// This name is also the last folder of Directory, so changing it changes where the
        /// settings are looked for.
        /// </summary>
        public const string AppName = "SQL Script Generator";

        private static readonly object _lock = new object();

        private static string? _directory;

        /// <summary>
        /// The directory the settings file is written into.
        /// </summary>
        public static string Directory
        {
            // The path is computed on first read unless it was set beforehand. FilePath is derived
            // on every access, so setting this redirects both Load and Save.
            get => _directory ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Contoso Tools", AppName);
            set => _directory = value;
        }

        /// <summary>
        /// The full path of the settings file.
        /// </summary>
        public static string FilePath => Path.Combine(Directory, "settings.json");

        /// <summary>
        /// The server that was last connected to.
        /// </summary>
        public string? LastServerName { get; set; }

        /// <summary>
        /// Reads the settings file, or returns the defaults when it is missing or cannot be read.
        /// </summary>
        public static AppSettings Load()
        {
            try
            {
                // Load and Save share this lock, so within this process a read never overlaps a
                // write of the same file.
                lock (_lock)
                {
                    if (File.Exists(FilePath))
                    {
                        // A file containing only "null" deserialises to null, hence the fallback.
                        // Properties missing from the file keep the defaults set by the
                        // initialisers below.
                        return JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(FilePath)) ?? new AppSettings();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("Unable to read the settings file " + FilePath + ". The defaults will be used.", ex);
            }

            return new AppSettings();
        }

        /// <summary>
        /// Writes the settings file, through a temporary file so a failed write does not damage it.
        /// </summary>
        public void Save()
        {
            lock (_lock)
            {
                // This call has no effect when the folder already exists. It is needed on the
                // first save.
                System.IO.Directory.CreateDirectory(Directory);
                string temporaryFile = FilePath + ".tmp";
                File.WriteAllText(temporaryFile, JsonConvert.SerializeObject(this, Formatting.Indented));
                // Moving with overwrite replaces the settings file in one step, so the previous
                // file stays intact if writing the temporary file fails.
                File.Move(temporaryFile, FilePath, true);
            }
        }

        /// <summary>
        /// The directory scripts are written into by default.
        /// </summary>
        public string DestinationDirectory { get; set; } = string.Empty;

        /// <summary>
        /// The file used when the scripts are destined for a single file.
        /// </summary>
        public string DestinationFile { get; set; } = string.Empty;

        /// <summary>
        /// The options applied to the generated scripts.
        /// </summary>
        public SQLScriptingOptions SQLScriptingOptions { get; set; } = new SQLScriptingOptions
        {
            IncludeIfNotExists = true,
            DependencyHeuristics = false,
            DetectDependencies = true,
            IncludeSetOptions = true,
            IncludeIndexOptions = true,
            IncludeNoCount = true,
            UseIdentityInsert = true,
            MaxDataRowsPerFile = 25000
        };

        /// <summary>
        /// Where and how the scripts are destined.
        /// </summary>
        public DestinationOptions DestinationOptions { get; set; } = new DestinationOptions
        {
            ScriptToIndividualFiles = true,
            PrependSequentialNumber = true,
            RollupTableArtifacts = true,
            PrependSchemaName = true,
            AppendObjectType = true,
            DoNotOverwriteExistingFiles = false
        };

        /// <summary>
        /// The categories of script that are generated.
        /// </summary>
        public ScriptTypes ScriptTypes { get; set; } = new ScriptTypes
        {
            ScriptTables = true,
            ScriptIndexes = true,
            ScriptTriggers = true,
            ScriptStatistics = true,
            ScriptForeignKeys = true,
            ScriptViews = true,
            ScriptSchemas = true,
            ScriptUserDefinedTypes = true,
            ScriptXMLSchemaCollections = true,
            ScriptUsers = true,
            ScriptFunctions = true,
            ScriptProcedures = true,
            ScriptSequences = true,
            ScriptCSharpModels = true,
            ScriptData = true,
            ScriptCheckConstraints = true,
            ScriptEdgeConstraints = true,
            ScriptExtendedProperties = true,
            ScriptFullTextIndexes = true
        };

        /// <summary>
        /// The settings used when C# models are generated.
        /// </summary>
        public CodeScriptingOptions CodeScriptingOptions { get; set; } = new CodeScriptingOptions
        {
            ScriptBasicPropertyConstructs = true
        };

        /// <summary>
        /// The language the interface is shown in. 'en', 'pl', 'pl-PL' and similar.
        /// Empty means the language detected from the operating system.
        /// </summary>
        public string Language { get; set; } = string.Empty;

        /// <summary>
        /// The credentials used against each server, so they do not have to be retyped.
        /// The password is protected to the current Windows account before it is written,
        /// so the settings file cannot be read by another account.
        /// </summary>
        public List<SavedServer> Servers { get; set; } = new List<SavedServer>();

        /// <summary>
        /// Remembers the given credentials against its server, replacing any that was there before,
        /// and records it as the last server used.
        /// The password is never remembered for an integrated security login.
        /// </summary>
        public void RememberServer(SavedServer server)
        {
            // Both fields are cleared so that no username or password is written for an integrated
            // security login.
            if (server.IntegratedSecurity)
            {
                server.Username = string.Empty;
                server.Password = string.Empty;
            }

            // Server names are compared ignoring case, so "SQL01" and "sql01" share one entry. The
            // new object replaces the old one rather than being merged with it, so any field left
            // unset on it is lost.
            var existing = Servers.FirstOrDefault(o => string.Equals(o.ServerName, server.ServerName, StringComparison.OrdinalIgnoreCase));
            if (existing != null)
            {
                Servers.Remove(existing);
            }

            // Because the old entry is removed and the new one added, the most recently remembered
            // server is always last in the list.
            Servers.Add(server);
            LastServerName = server.ServerName;
        }

        /// <summary>
        /// One remembered connection. The password is held as plain text in memory and reaches the
        /// file only through ProtectedPassword.
        /// </summary>
        public class SavedServer
        {
            /// <summary>
            /// Protects the remembered passwords from other local operating system accounts.
            /// </summary>
            private static readonly Protection _protection = new Protection(Protection.ProtectionScope.CurrentUser, "07BF8E3B-B588-40F6-800A-00E3F9B2DADD");

            /// <summary>
            /// The password as typed, kept out of the serialised output. It is carried in
            /// ProtectedPassword instead, which is stored protected.
            /// </summary>
            [JsonIgnore]
            public string? Password { get; set; }

            /// <summary>
            /// The password, protected to the current Windows account so the settings file
            /// cannot be read by another account. Blank when nothing was remembered.
            /// </summary>
            [JsonProperty("Password")]
            public string? ProtectedPassword
            {
                // This getter runs when the settings are serialised, so the file only ever holds
                // the protected form. A null or empty password is written as null rather than
                // protected.
                get => string.IsNullOrEmpty(Password) ? null : _protection.Protect(Password);
                // This setter runs when the file is deserialised and restores Password from the
                // stored form. Null or empty leaves Password null. Any exception thrown here
                // reaches the catch in Load, which then returns the defaults for the whole file.
                set => Password = string.IsNullOrEmpty(value) ? null : _protection.Unprotect(value);
            }

            public string? ServerName { get; set; }

            public string? Database { get; set; }

            public string? Username { get; set; }

            public bool IntegratedSecurity { get; set; }

            public bool SSLConnection { get; set; }
        }
    }
}
