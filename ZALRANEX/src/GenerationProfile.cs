using ZALRANEX.Attributes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using YamlDotNet.Serialization;
using YamlDotNet.Serialization.NamingConventions;

namespace ZALRANEX
{
    /// <summary>
    /// Persists export configurations in a YAML profile (with legacy JSON profile support)
    /// and resolves per-object export selections against the wildcard lists.
    /// </summary>
    public static class GenerationProfile
    {
        #region Public API.

        public static GenerationOptions Load(string path)
        {
            // The extension is lowercased, so ".YAML" and ".Yml" are accepted too; a path with no
            // extension gives an empty string and ends at the exception below.
            var extension = Path.GetExtension(path).ToLower();
            if (extension == ".yaml" || extension == ".yml")
            {
                // PascalCase maps YAML keys to property names as they are written, and
                // IgnoreUnmatchedProperties skips keys that match no property instead of failing.
                var deserializer = new DeserializerBuilder()
                    .WithNamingConvention(PascalCaseNamingConvention.Instance)
                    .IgnoreUnmatchedProperties()
                    .Build();
                using var reader = File.OpenText(path);
                // A null result, as from an empty document, is replaced by a default
                // GenerationOptions.
                return deserializer.Deserialize<GenerationOptions>(reader) ?? new GenerationOptions();
            }
            else if (extension == ".json")
            {
                var json = File.ReadAllText(path);
                // JSON is only read here; Save writes YAML whatever extension the target path has.
                return Newtonsoft.Json.JsonConvert.DeserializeObject<GenerationOptions>(json) ?? new GenerationOptions();
            }
            // Reached for every extension other than .yaml, .yml and .json.
            throw new Exception(StaticLocalizer.Localize("The config file must have the extension .yaml or .json. To convert a JSON config file to YAML, run the generator with the command line option {0}", "/JsonToYaml:\"<your_config_file.json>\""));
        }

        public static void Save(GenerationOptions options, string path)
        {
            // GetFullPath resolves a relative name against the current directory, so a bare file
            // name still yields a directory; the empty check covers a path whose directory name
            // comes back null or empty.
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir))
            {
                // CreateDirectory also creates missing parent folders and does nothing if the
                // folder already exists.
                Directory.CreateDirectory(dir);
            }
            File.WriteAllText(path, ToYaml(options));
        }

        public static string ToYaml(GenerationOptions options)
        {
            // OmitNull drops properties whose value is null, such as a null list. An empty list is
            // not null, so it is still written.
            var serializer = new SerializerBuilder()
                .WithNamingConvention(PascalCaseNamingConvention.Instance)
                .ConfigureDefaultValuesHandling(DefaultValuesHandling.OmitNull)
                .Build();
            // The ProfileDocument is serialized rather than the options, so only its properties
            // reach the file, and the connection part carries no password field.
            return serializer.Serialize(ToDocument(options));
        }

        /// <summary>
        /// Converts the per-object selections (when there are any) into wildcard lists;
        /// otherwise the existing lists and their "explicit exclude" flags are kept.
        /// </summary>
        private static ProfileDocument ToDocument(GenerationOptions options)
        {
            // Example: one selection for dbo.Orders with ExportSchema and ExportData set gives
            // ScriptSchemaList ["dbo.Orders"] and ScriptDataList ["dbo.Orders"]. The other two
            // lists come out empty rather than null.
            var derived = options.ObjectSelections.Count > 0 ? ListsFromSelections(options.ObjectSelections) : null;

            // When derived lists are used, every explicit-exclude flag is written as false,
            // because those lists name objects to include. With no selections, the stored lists
            // and flags pass through unchanged.
            return new ProfileDocument
            {
                ConnectionInfo = new ProfileConnection
                {
                    ApplicationName = options.ConnectionInfo.ApplicationName,
                    ServerName = options.ConnectionInfo.ServerName,
                    DatabaseName = options.ConnectionInfo.DatabaseName,
                    Username = options.ConnectionInfo.Username,
                    UseIntegratedSecurity = options.ConnectionInfo.UseIntegratedSecurity,
                    UseSSLConnection = options.ConnectionInfo.UseSSLConnection,
                },
                SQLScriptingOptions = options.SQLScriptingOptions,
                DestinationOptions = options.DestinationOptions,
                ScriptTypes = options.ScriptTypes,
                ScriptSchemaExplicitExclude = derived == null && options.ScriptSchemaExplicitExclude,
                ScriptSchemaList = derived?.Schema ?? options.ScriptSchemaList,
                ScriptDataExplicitExclude = derived == null && options.ScriptDataExplicitExclude,
                ScriptDataList = derived?.Data ?? options.ScriptDataList,
                DoNotUpdateExistingDataExplicitExclude = derived == null && options.DoNotUpdateExistingDataExplicitExclude,
                DoNotUpdateExistingDataList = derived?.DoNotUpdate ?? options.DoNotUpdateExistingDataList,
                ScriptCSharpModelsExplicitExclude = derived == null && options.ScriptCSharpModelsExplicitExclude,
                ScriptCSharpModelsList = derived?.CSharpModels ?? options.ScriptCSharpModelsList,
                CodeScriptingOptions = options.CodeScriptingOptions,
            };
        }

        /// <summary>
        /// Each selection adds its key to every list whose flag it has set, and adds nothing if no
        /// flag is set. Duplicate selections add duplicate keys, which DoesKeyExist treats the same
        /// as one.
        /// </summary>
        private static SelectionLists ListsFromSelections(IEnumerable<ObjectSelection> selections)
        {
            var lists = new SelectionLists();
            foreach (var s in selections)
            {
                var key = GetKey(s.Type, s.Schema, s.Name);
                if (s.ExportSchema)
                {
                    lists.Schema.Add(key);
                }
                if (s.ExportData)
                {
                    lists.Data.Add(key);
                }
                if (s.DoNotUpdateExistingData)
                {
                    lists.DoNotUpdate.Add(key);
                }
                if (s.ExportCSharpModels)
                {
                    lists.CSharpModels.Add(key);
                }
            }
            return lists;
        }

        #endregion

        #region Keys and resolution.

        /// <summary>
        /// The key used in the wildcard lists.
        /// </summary>
        public static string GetKey(BasicSQLObjectType type, string schema, string name)
        {
            // The empty-schema test comes before the type tests, so an object of any type with no
            // schema is keyed by its name alone.
            if (string.IsNullOrEmpty(schema))
            {
                return name;
            }
            if (type == BasicSQLObjectType.Schema)
            {
                // Schema objects are keyed by the schema alone, for example "sales".
                return schema;
            }
            if (type == BasicSQLObjectType.User)
            {
                // Users are keyed by their bare name even when a schema is given.
                return name;
            }
            // Example: schema "dbo" and name "Orders" give "dbo.Orders".
            return $"{schema}.{name}";
        }

        /// <summary>
        /// Wildcard matcher; supports *, *value, value*, *value* and value.
        /// </summary>
        public static bool DoesKeyExist(List<string>? values, string key)
        {
            // A null list matches nothing. Under an explicit-exclude flag, Resolve inverts that to
            // a match for every object.
            if (values == null)
            {
                return false;
            }

            // The key is lowercased once here, and each pattern is lowercased after its stars are
            // removed, so matching ignores case.
            key = key.ToLower();

            foreach (var value in values)
            {
                // Only the exact pattern "*" matches everything at this step.
                if (value == "*")
                {
                    return true;
                }

                // Only stars at the ends decide the mode, but Replace below removes every star.
                // "*a*b*" therefore tests for "ab", while "a*b" has no end star and is compared
                // literally.
                bool stars = value.StartsWith("*");
                bool starend = value.EndsWith("*");

                if (stars && starend)
                {
                    // Example: "*order*" matches "dbo.orders". The pattern "**" shrinks to an
                    // empty string, which every key contains.
                    if (key.Contains(value.Replace("*", "").ToLower()))
                    {
                        return true;
                    }
                }
                else if (stars)
                {
                    // Example: "*Orders" matches both "dbo.Orders" and "sales.PurchaseOrders".
                    if (key.EndsWith(value.Replace("*", "").ToLower()))
                    {
                        return true;
                    }
                }
                else if (starend)
                {
                    // Example: "dbo.*" matches every object keyed under dbo.
                    if (key.StartsWith(value.Replace("*", "").ToLower()))
                    {
                        return true;
                    }
                }
                else if (value.ToLower() == key)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The effective selection for an object: matches from the wildcard lists,
        /// with the per-type "explicit exclude" inversion applied.
        /// </summary>
        public static ObjectSelection Resolve(GenerationOptions options, BasicSQLObjectType type, string schema, string name)
        {
            // The key is built the same way ListsFromSelections builds it, so lists derived from
            // saved selections resolve back to the same objects.
            var key = GetKey(type, schema, name);

            bool scriptSchema = DoesKeyExist(options.ScriptSchemaList, key);
            bool scriptData = DoesKeyExist(options.ScriptDataList, key);
            bool doNotUpdate = DoesKeyExist(options.DoNotUpdateExistingDataList, key);
            bool csharpModels = DoesKeyExist(options.ScriptCSharpModelsList, key);

            if (type != BasicSQLObjectType.Table) //Data only applies to tables.
            {
                // These flags are cleared before any inversion, so an explicit-exclude flag can
                // never turn them on for views, procedures or other types that are not tables.
                scriptData = false;
                doNotUpdate = false;
                csharpModels = false;
            }
            else //Tables honor their separate "explicit exclude" inversions.
            {
                // With ScriptDataExplicitExclude on and ScriptDataList ["dbo.Log"], table
                // dbo.Orders gets data and dbo.Log does not.
                scriptData = options.ScriptDataExplicitExclude ? !scriptData : scriptData;
                doNotUpdate = options.DoNotUpdateExistingDataExplicitExclude ? !doNotUpdate : doNotUpdate;
                csharpModels = options.ScriptCSharpModelsExplicitExclude ? !csharpModels : csharpModels;
            }

            // The schema inversion applies to every object type, tables included.
            scriptSchema = options.ScriptSchemaExplicitExclude ? !scriptSchema : scriptSchema;

            return new ObjectSelection
            {
                Name = name,
                Schema = schema,
                Type = type,
                ExportSchema = scriptSchema,
                ExportData = scriptData,
                DoNotUpdateExistingData = doNotUpdate,
                ExportCSharpModels = csharpModels
            };
        }

        /// <summary>
        /// Resolves and stores a selection for every object that any export pass would touch.
        /// Objects with no selected exports are omitted.
        /// </summary>
        public static void ResolveSelections(GenerationOptions options, IEnumerable<DatabaseEnumerationObject> schemaObjects)
        {
            // Expects options.ObjectSelections to be an existing list, because results are
            // appended to it.
            foreach (var schemaObject in schemaObjects)
            {
                var selection = Resolve(options, schemaObject.Type, schemaObject.Schema, schemaObject.Name);
                // An object whose four flags are all false is dropped, so only objects with some
                // export remain.
                if (selection.ExportSchema || selection.ExportData || selection.DoNotUpdateExistingData || selection.ExportCSharpModels)
                {
                    options.ObjectSelections.Add(selection);
                }
            }
        }

        #endregion

        #region YAML document model.

        /// <summary>
        /// Sets the shape of the saved YAML: under PascalCase, each property name becomes a
        /// top-level key, and each explicit-exclude flag pairs with the list that follows it.
        /// </summary>
        public class ProfileDocument
        {
            public ProfileConnection? ConnectionInfo { get; set; }
            public SQLScriptingOptions? SQLScriptingOptions { get; set; }
            public DestinationOptions? DestinationOptions { get; set; }
            public ScriptTypes? ScriptTypes { get; set; }

            public bool ScriptSchemaExplicitExclude { get; set; }
            public List<string>? ScriptSchemaList { get; set; }

            public bool ScriptDataExplicitExclude { get; set; }
            public List<string>? ScriptDataList { get; set; }

            public bool DoNotUpdateExistingDataExplicitExclude { get; set; }
            public List<string>? DoNotUpdateExistingDataList { get; set; }

            public bool ScriptCSharpModelsExplicitExclude { get; set; }
            public List<string>? ScriptCSharpModelsList { get; set; }

            public CodeScriptingOptions? CodeScriptingOptions { get; set; }
        }

        /// <summary>
        /// Connection metadata only; no password is persisted.
        /// </summary>
        public class ProfileConnection
        {
            public string? ApplicationName { get; set; }
            public string? ServerName { get; set; }
            public string? DatabaseName { get; set; }
            public string? Username { get; set; }
            public bool UseIntegratedSecurity { get; set; }
            public bool UseSSLConnection { get; set; }
        }

        private class SelectionLists
        {
            public List<string> Schema = new();
            public List<string> Data = new();
            public List<string> DoNotUpdate = new();
            public List<string> CSharpModels = new();
        }

        #endregion
    }
}
