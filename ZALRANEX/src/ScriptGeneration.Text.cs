/*
 * Turns scripted objects into output without a server. OrderScripts first sorts the scripts by
 * their place in KindOrder and then moves each one after the objects it references;
 * FindDependenciesByName can supply those references by searching each script's text for the names
 * of the others. GetOutputFiles groups the ordered scripts into file paths and texts, and
 * WriteFiles puts them on disk. ScriptData and ScriptCSharpModel build the text for table data and
 * for model classes. Rank, IsTableArtifact and Phase all read the one KindOrder array, so its
 * layout controls sorting, dependency following and roll-up alike.
 */
using ZALRANEX.Attributes;
using ZALRANEX.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ZALRANEX
{
    /// <summary>
    /// What turns the scripted objects into files: their order, the file names, the data script
    /// and C# model text. None of it needs a server.
    /// </summary>
    public partial class ScriptGeneration
    {
        #region Order.

        /// <summary>
        /// The order of the kinds in a run: what is referenced comes first, the table artifacts
        /// after every object, then the data and the C# models.
        /// </summary>
        private static readonly SQLObjectType[] KindOrder =
        {
            SQLObjectType.Schema, SQLObjectType.User, SQLObjectType.UserDefinedType, SQLObjectType.UserDefinedTableType,
            SQLObjectType.XMLSchemaCollection, SQLObjectType.SequenceObject, SQLObjectType.UserTable,
            SQLObjectType.UserDefinedFunction, SQLObjectType.InlineUserDefinedFunction, SQLObjectType.View, SQLObjectType.StoredProcedure,
            SQLObjectType.CheckConstraint, SQLObjectType.Index, SQLObjectType.Statistic, SQLObjectType.FullTextIndex, SQLObjectType.Trigger,
            SQLObjectType.ForeignKey, SQLObjectType.EdgeConstraint, SQLObjectType.ExtendedProperty,
            SQLObjectType.Data, SQLObjectType.CSharpModel
        };

        /// <summary>
        /// Array.IndexOf gives -1 for a kind missing from KindOrder, which sorts it before Schema.
        /// </summary>
        private static int Rank(SQLObjectType type) => Array.IndexOf(KindOrder, type);

        /// <summary>
        /// The artifacts are the contiguous run from CheckConstraint to ExtendedProperty in
        /// KindOrder; a kind placed inside that span becomes an artifact, and an unlisted kind
        /// (rank -1) never is.
        /// </summary>
        private static bool IsTableArtifact(SQLObjectType type) => Rank(type) >= Rank(SQLObjectType.CheckConstraint) && Rank(type) <= Rank(SQLObjectType.ExtendedProperty);

        /// <summary>
        /// Objects depend on objects, data on data; artifacts and models keep their kind's place.
        /// </summary>
        private static int Phase(SQLObjectType type) => type == SQLObjectType.Data ? 1 : type == SQLObjectType.CSharpModel || IsTableArtifact(type) ? 2 : 0;

        /// <summary>
        /// Puts the scripts in kind order, then moves each object after the objects it references.
        /// A cycle is broken where it closes.
        /// </summary>
        public static List<SQLObjectScript> OrderScripts(IEnumerable<SQLObjectScript> scripts, SQLDependencies dependencies)
        {
            // Sorts by kind rank; ThenBy on the input index keeps scripts of the same kind in the
            // order they were given.
            var ordered = scripts.Select((script, index) => (script, index)).OrderBy(o => Rank(o.script.ObjectType)).ThenBy(o => o.index).Select(o => o.script).ToList();
            // result is filled in depth-first post-order: a script is added only after the scripts
            // it references. visiting holds the scripts on the current path.
            var result = new List<SQLObjectScript>();
            var visiting = new HashSet<SQLObjectScript>();

            void Visit(SQLObjectScript script)
            {
                // Returns for a script already placed, or one already on the path. For example, if
                // view A references B and B references A, visiting A goes to B, B's look back
                // finds A in visiting, so B is added first and then A.
                if (result.Contains(script) || !visiting.Add(script))
                {
                    return;
                }

                // Artifacts and models (phase 2) follow no references and stay where kind order
                // put them.
                if (Phase(script.ObjectType) < 2)
                {
                    // Takes the references whose referencing name equals this script's schema and
                    // name, ignoring case.
                    foreach (var dependency in dependencies.Where(o => string.Equals(o.ReferencingObject, script.SchemaAndObject, StringComparison.OrdinalIgnoreCase)))
                    {
                        // A base counts only within the same phase: objects wait only for objects
                        // and data only for data, while kind order already keeps the phases apart.
                        foreach (var baseScript in ordered.Where(o => Phase(o.ObjectType) == Phase(script.ObjectType)
                            && string.Equals(o.SchemaAndObject, dependency.BaseObject, StringComparison.OrdinalIgnoreCase)))
                        {
                            Visit(baseScript);
                        }
                    }
                }

                // Removing from visiting before adding means a later path reaching this script
                // stops at the result.Contains check instead.
                visiting.Remove(script);
                result.Add(script);
            }

            foreach (var script in ordered)
            {
                Visit(script);
            }

            return result;
        }

        /// <summary>
        /// The dependencies that DependencyHeuristics finds: an object whose script names another
        /// scripted object, as schema.name with or without brackets, references it.
        /// </summary>
        public static SQLDependencies FindDependenciesByName(IEnumerable<SQLObjectScript> scripts)
        {
            // Only phase-0 objects that have a schema take part, both as referencers and as bases.
            var objects = scripts.Where(o => Phase(o.ObjectType) == 0 && !string.IsNullOrEmpty(o.SchemaName)).ToList();
            var dependencies = new SQLDependencies();

            foreach (var script in objects)
            {
                string text = string.Join("\n", script.Scripts);
                // A script is never matched against itself, so naming itself adds no dependency.
                foreach (var other in objects.Where(o => !string.Equals(o.SchemaAndObject, script.SchemaAndObject, StringComparison.OrdinalIgnoreCase)))
                {
                    // Schema and name may each be bracketed or not. The lookbehind rejects a match
                    // that follows a word character, ']' or '.'. With schema sales and table
                    // Orders, "FROM sales.Orders" and "[sales].[Orders]" match, while
                    // "mysales.Orders" and "x.sales.Orders" do not, and the lookahead stops a bare
                    // "sales.Orders" from matching inside "sales.OrdersArchive".
                    string pattern = $@"(?<![\w\]\.])(\[{Regex.Escape(other.SchemaName)}\]|{Regex.Escape(other.SchemaName)})\.(\[{Regex.Escape(other.ObjectName)}\]|{Regex.Escape(other.ObjectName)}(?![\w]))";
                    // The whole text is searched, so a name inside a comment or string literal
                    // counts as a reference too.
                    if (Regex.IsMatch(text, pattern, RegexOptions.IgnoreCase))
                    {
                        // Each referencer and base pair is added at most once, since the inner
                        // loop visits each other object once.
                        dependencies.Add(new SQLDependency
                        {
                            ReferencingObject = script.SchemaAndObject,
                            ReferencingObjectType = script.ObjectType,
                            BaseObject = other.SchemaAndObject,
                            BaseType = other.ObjectType,
                            Source = "DependencyHeuristics"
                        });
                    }
                }
            }

            return dependencies;
        }

        #endregion

        #region Files.

        /// <summary>
        /// Leaves out the SET statements SMO puts before a script, unless IncludeSetOptions.
        /// </summary>
        private List<string> ApplySetOptions(List<string> statements)
        {
            // Drops only a statement that consists solely of one of the three SET options, ON or
            // OFF, with an optional semicolon; a SET that shares its statement with other text
            // stays.
            return options.SQLScriptingOptions.IncludeSetOptions
                ? statements
                : statements.Where(o => !Regex.IsMatch(o, @"^\s*SET\s+(ANSI_NULLS|QUOTED_IDENTIFIER|ANSI_PADDING)\s+(ON|OFF)\s*;?\s*$", RegexOptions.IgnoreCase)).ToList();
        }

        /// <summary>
        /// Each statement is trimmed at the end and followed by GO on its own line, e.g. "SELECT 1
        /// \r\n" becomes "SELECT 1\r\nGO\r\n".
        /// </summary>
        private static string BatchText(IEnumerable<string> statements) => string.Concat(statements.Select(o => o.TrimEnd() + "\r\nGO\r\n"));

        /// <summary>
        /// The files of a run, in order, with their text. One file for everything, or with
        /// ScriptToIndividualFiles a file for each script (each data part of a table its own),
        /// named after PrependSequentialNumber, PrependSchemaName and AppendObjectType. A table's
        /// artifacts go into the table's file with RollupTableArtifacts, and a script whose name
        /// is already taken in the run goes into that file.
        /// </summary>
        public static List<KeyValuePair<string, string>> GetOutputFiles(IList<SQLObjectScript> scripts, DestinationOptions destination)
        {
            // A list of pairs keeps the files in the order they were first created, and the
            // StringBuilder values let later scripts append to an earlier file.
            var files = new List<KeyValuePair<string, StringBuilder>>();
            // In single-file mode DestinationPath is the file path itself; in individual mode it
            // is the folder.
            string folder = destination.DestinationPath ?? string.Empty;

            if (!destination.ScriptToIndividualFiles)
            {
                // C# is no part of a SQL script, so models are only written to individual files.
                var text = new StringBuilder();
                foreach (var script in scripts.Where(o => o.ObjectType != SQLObjectType.CSharpModel))
                {
                    text.Append(BatchText(script.Scripts));
                }
                // Added even when there are no scripts, so this mode always yields one file,
                // possibly empty.
                files.Add(new KeyValuePair<string, StringBuilder>(folder, text));
            }
            else
            {
                // Maps a table's schema and name, ignoring case, to the file its UserTable script
                // went into.
                var tableFiles = new Dictionary<string, StringBuilder>(StringComparer.OrdinalIgnoreCase);
                int number = 0;

                foreach (var script in scripts)
                {
                    // An artifact is looked up by its own SchemaAndObject, so it joins a file only
                    // when that equals a table already written; otherwise it falls through and
                    // gets a file of its own.
                    if (destination.RollupTableArtifacts && IsTableArtifact(script.ObjectType) && tableFiles.TryGetValue(script.SchemaAndObject, out var tableFile))
                    {
                        tableFile.Append(BatchText(script.Scripts));
                        continue;
                    }

                    // Each data part holds at most MaxDataRowsPerFile rows and gets a file of its own.
                    var parts = script.ObjectType == SQLObjectType.Data ? script.Scripts.Select(o => BatchText(new[] { o })).ToList()
                        : script.ObjectType == SQLObjectType.CSharpModel ? script.Scripts.ToList()
                        : script.Scripts.Count > 0 ? new List<string> { BatchText(script.Scripts) } : new List<string>();

                    for (int part = 0; part < parts.Count; part++)
                    {
                        // Counts every part, including one appended to an existing file, so the
                        // numbers follow the run's order.
                        number++;
                        // The part suffix appears only when a script has several parts, e.g. data
                        // in three parts gives ".1", ".2" and ".3".
                        string path = Path.Combine(folder, FileName(script, destination, number, parts.Count > 1 ? part + 1 : 0));
                        // A path already used, ignoring case, is appended to, so scripts that
                        // produce the same name share one file.
                        var file = files.FirstOrDefault(o => string.Equals(o.Key, path, StringComparison.OrdinalIgnoreCase)).Value;
                        if (file == null)
                        {
                            file = new StringBuilder();
                            files.Add(new KeyValuePair<string, StringBuilder>(path, file));
                        }
                        file.Append(parts[part]);

                        if (script.ObjectType == SQLObjectType.UserTable)
                        {
                            // Recorded so that later artifacts of this table can roll up into its
                            // file.
                            tableFiles[script.SchemaAndObject] = file;
                        }
                    }
                }
            }

            return files.Select(o => new KeyValuePair<string, string>(o.Key, o.Value.ToString())).ToList();
        }

        private static string FileName(SQLObjectScript script, DestinationOptions destination, int number, int part)
        {
            var name = new StringBuilder();
            if (destination.PrependSequentialNumber)
            {
                // D4 pads to four digits, e.g. 7 gives "0007."; numbers above 9999 simply get more
                // digits.
                name.Append($"{number:D4}.");
            }
            if (destination.PrependSchemaName && !string.IsNullOrEmpty(script.SchemaName))
            {
                name.Append(script.SchemaName).Append('.');
            }
            name.Append(script.ObjectName);
            if (destination.AppendObjectType)
            {
                name.Append('.').Append(script.ObjectType);
            }
            // Part 0 means an unsplit script, which gets no suffix.
            if (part > 0)
            {
                name.Append('.').Append(part);
            }
            name.Append(script.ObjectType == SQLObjectType.CSharpModel ? ".cs" : ".sql");

            // The whole name, extension included, has its illegal path characters replaced.
            return Formatters.ReplaceIllegalPathChars(name.ToString());
        }

        /// <summary>
        /// Writes the files, unless DoNotWriteOutputFiles. DeleteExistingFiles first removes the
        /// folder's .sql and .cs files; DoNotOverwriteExistingFiles keeps the files that exist.
        /// </summary>
        public static void WriteFiles(IEnumerable<KeyValuePair<string, string>> files, DestinationOptions destination)
        {
            // Nothing is created, deleted or written in this case.
            if (destination.DoNotWriteOutputFiles)
            {
                return;
            }

            if (destination.ScriptToIndividualFiles)
            {
                // Only in individual-files mode: the folder is created, and with
                // DeleteExistingFiles every .sql and .cs file directly inside it is removed before
                // any file is written.
                Directory.CreateDirectory(destination.DestinationPath);
                if (destination.DeleteExistingFiles)
                {
                    foreach (var file in Directory.GetFiles(destination.DestinationPath, "*.sql").Concat(Directory.GetFiles(destination.DestinationPath, "*.cs")))
                    {
                        File.Delete(file);
                    }
                }
            }

            foreach (var file in files)
            {
                // Checked after the delete step, so files removed by DeleteExistingFiles are still
                // written again.
                if (destination.DoNotOverwriteExistingFiles && File.Exists(file.Key))
                {
                    continue;
                }

                // Creates the file's own folder, which covers single-file mode where
                // DestinationPath names the file; a relative path resolves against the current
                // directory.
                string directory = Path.GetDirectoryName(Path.GetFullPath(file.Key));
                Directory.CreateDirectory(directory);
                File.WriteAllText(file.Key, file.Value);
            }
        }

        #endregion

        #region Data and C# models.

        /// <summary>
        /// Doubles each closing bracket, e.g. "a]b" gives "[a]]b]".
        /// </summary>
        public static string QuoteName(string name) => "[" + name.Replace("]", "]]") + "]";

        /// <summary>
        /// The data scripts of a table, one for each MaxDataRowsPerFile rows. Each loads its rows
        /// (SQL literals in field order) into a temporary table, updates the rows that exist by
        /// the key unless doNotUpdateExistingData, and inserts the others.
        /// </summary>
        public static List<string> ScriptData(string schema, string table, List<SqlField> fields, List<string> keyColumns, List<string> identityColumns,
            IList<string[]> rows, bool doNotUpdateExistingData, SQLScriptingOptions sqlOptions)
        {
            var scripts = new List<string>();
            string target = $"{QuoteName(schema)}.{QuoteName(table)}";
            // Zero or a negative value puts all the rows into one script.
            int rowsPerFile = sqlOptions.MaxDataRowsPerFile > 0 ? sqlOptions.MaxDataRowsPerFile : int.MaxValue;

            // Without IDENTITY_INSERT the identity columns take new values.
            var insertFields = fields.Where(o => sqlOptions.UseIdentityInsert || !identityColumns.Contains(o.Name)).ToList();
            // IDENTITY_INSERT is switched on only when the option is set and some field is an
            // identity column.
            bool identityInsert = sqlOptions.UseIdentityInsert && fields.Any(o => identityColumns.Contains(o.Name));
            // Key and identity columns are never updated.
            var updateFields = fields.Where(o => !keyColumns.Contains(o.Name) && !identityColumns.Contains(o.Name)).ToList();
            // With keys Id and Code this gives "T.[Id] = S.[Id] AND T.[Code] = S.[Code]".
            string keyMatch = string.Join(" AND ", keyColumns.Select(o => $"T.{QuoteName(o)} = S.{QuoteName(o)}"));
            string columnList = string.Join(", ", fields.Select(o => QuoteName(o.Name)));
            string insertList = string.Join(", ", insertFields.Select(o => QuoteName(o.Name)));

            // With 2500 rows and a maximum of 1000 this gives scripts of 1000, 1000 and 500 rows;
            // zero rows give no script at all.
            for (int first = 0; first < rows.Count; first += rowsPerFile)
            {
                var chunk = rows.Skip(first).Take(rowsPerFile).ToList();
                var sb = new StringBuilder();

                if (sqlOptions.IncludeNoCount)
                {
                    sb.Append("SET NOCOUNT ON;\r\n");
                }
                // The temporary table takes every field, identity columns included, so each row's
                // literals must match the field order.
                sb.Append($"CREATE TABLE #Data ({SqlField.GetDMLString(fields)});\r\n");

                // A VALUES list takes at most 1000 rows.
                for (int row = 0; row < chunk.Count; row += 1000)
                {
                    // One INSERT per 1000 rows of the chunk, e.g. 2300 rows give inserts of 1000,
                    // 1000 and 300.
                    sb.Append($"INSERT INTO #Data ({columnList}) VALUES\r\n");
                    sb.Append(string.Join(",\r\n", chunk.Skip(row).Take(1000).Select(o => $"({string.Join(", ", o)})")));
                    sb.Append(";\r\n");
                }

                // The update is written only when there are keys, updating is allowed and there is
                // a non-key, non-identity column to set.
                if (keyColumns.Count > 0 && !doNotUpdateExistingData && updateFields.Count > 0)
                {
                    sb.Append($"UPDATE T SET {string.Join(", ", updateFields.Select(o => $"T.{QuoteName(o.Name)} = S.{QuoteName(o.Name)}"))} FROM {target} AS T INNER JOIN #Data AS S ON {keyMatch};\r\n");
                }
                if (identityInsert)
                {
                    sb.Append($"SET IDENTITY_INSERT {target} ON;\r\n");
                }
                sb.Append($"INSERT INTO {target} ({insertList}) SELECT {string.Join(", ", insertFields.Select(o => "S." + QuoteName(o.Name)))} FROM #Data AS S");
                // Without keys every row is inserted, so running the script again inserts the rows
                // again.
                sb.Append(keyColumns.Count > 0 ? $" WHERE NOT EXISTS (SELECT 1 FROM {target} AS T WHERE {keyMatch});\r\n" : ";\r\n");
                if (identityInsert)
                {
                    sb.Append($"SET IDENTITY_INSERT {target} OFF;\r\n");
                }
                // Dropped at the end so that a later data script can create #Data again.
                sb.Append("DROP TABLE #Data;");

                scripts.Add(sb.ToString());
            }

            return scripts;
        }

        /// <summary>
        /// The C# class of a table, one property for each column (name, SQL type as SMO names it,
        /// nullable), shaped by the CodeScriptingOptions.
        /// </summary>
        public static string ScriptCSharpModel(string databaseName, string tableName, IEnumerable<(string Name, string SqlType, bool Nullable)> columns, CodeScriptingOptions code)
        {
            var sb = new StringBuilder();
            sb.Append("using System;\r\n");
            // The Serialization namespace is needed by either annotation.
            if (code.IncludeDataContractAnnotation || code.IncludeDataMemberAnnotation)
            {
                sb.Append("using System.Runtime.Serialization;\r\n");
            }
            if (code.IncludeJsonPropertyAnnotations)
            {
                sb.Append("using Newtonsoft.Json;\r\n");
            }
            // The database name, made a valid identifier, becomes the namespace.
            sb.Append($"\r\nnamespace {Identifier(databaseName)}\r\n{{\r\n");
            if (code.IncludeDataContractAnnotation)
            {
                sb.Append("    [DataContract]\r\n");
            }
            sb.Append($"    public partial class {Identifier(tableName)}\r\n    {{\r\n");

            bool firstProperty = true;
            foreach (var column in columns)
            {
                string name = Identifier(column.Name);
                string type = CSharpType(column.SqlType, column.Nullable);
                // The backing field is "_" plus the name with its first letter lowered, e.g.
                // "OrderId" gives "_orderId"; the name is never empty, since Identifier always
                // returns at least "_".
                string field = "_" + char.ToLowerInvariant(name[0]) + name.Substring(1);

                if (!firstProperty)
                {
                    sb.Append("\r\n");
                }
                firstProperty = false;

                if (code.ScriptFullPropertyConstructs)
                {
                    sb.Append($"        private {type} {field};\r\n");
                }
                if (code.IncludeDataMemberAnnotation)
                {
                    sb.Append("        [DataMember]\r\n");
                }
                if (code.IncludeJsonPropertyAnnotations)
                {
                    // The JSON name is the column's raw name, with backslashes and quotes escaped
                    // for a C# string literal.
                    sb.Append($"        [JsonProperty(\"{column.Name.Replace("\\", "\\\\").Replace("\"", "\\\"")}\")]\r\n");
                }

                if (!code.ScriptFullPropertyConstructs)
                {
                    sb.Append($"        public {type} {name} {{ get; set; }}\r\n");
                    continue;
                }

                sb.Append($"        public {type} {name}\r\n        {{\r\n            get {{ return {field}; }}\r\n            set\r\n            {{\r\n");
                if (code.IncludeValidateProperty)
                {
                    // ValidateProperty and RaisePropertyChanged are only called, not generated,
                    // and the class is declared partial.
                    sb.Append($"                ValidateProperty(nameof({name}), value);\r\n");
                }
                sb.Append($"                {field} = value;\r\n");
                if (code.IncludeRaisePropertyChanged)
                {
                    sb.Append($"                RaisePropertyChanged(nameof({name}));\r\n");
                }
                sb.Append("            }\r\n        }\r\n");
            }

            sb.Append("    }\r\n}\r\n");
            return sb.ToString();
        }

        private static string Identifier(string name)
        {
            // Every character that is not a letter, digit or underscore becomes "_", e.g. "Order
            // Details" gives "Order_Details"; an empty result or a leading digit gets a "_"
            // prefix, e.g. "1stQuarter" gives "_1stQuarter".
            string identifier = Regex.Replace(name, @"[^\p{L}\p{Nd}_]", "_");
            return identifier.Length == 0 || char.IsDigit(identifier[0]) ? "_" + identifier : identifier;
        }

        private static string CSharpType(string sqlType, bool nullable)
        {
            string type;
            // Matching ignores case. Value types get "?" when nullable, e.g. ("Int", true) gives
            // "int?", while the string, byte[] and object cases return early without it.
            switch (sqlType.ToLowerInvariant())
            {
                case "bigint": type = "long"; break;
                case "int": type = "int"; break;
                case "smallint": type = "short"; break;
                case "tinyint": type = "byte"; break;
                case "bit": type = "bool"; break;
                case "decimal": case "numeric": case "money": case "smallmoney": type = "decimal"; break;
                case "float": type = "double"; break;
                case "real": type = "float"; break;
                case "date": case "datetime": case "datetime2": case "smalldatetime": type = "DateTime"; break;
                case "datetimeoffset": type = "DateTimeOffset"; break;
                case "time": type = "TimeSpan"; break;
                case "uniqueidentifier": type = "Guid"; break;
                case "char": case "varchar": case "varcharmax": case "nchar": case "nvarchar": case "nvarcharmax":
                case "text": case "ntext": case "xml": case "sysname":
                    return "string";
                case "binary": case "varbinary": case "varbinarymax": case "image": case "timestamp":
                    return "byte[]";
                default:
                    return "object";
            }
            return nullable ? type + "?" : type;
        }

        #endregion
    }
}
