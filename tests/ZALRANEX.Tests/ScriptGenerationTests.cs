/*
 * Tests the stages of ScriptGeneration that need no server, then one full ExecuteAsync run.
 * OrderScripts sorts scripts by object type and SQLDependencies, and GetOutputFiles turns the
 * ordered list into path and text pairs under DestinationOptions. WriteFiles puts those pairs on
 * disk. FindDependenciesByName adds dependencies found by scanning script text, and ScriptData and
 * ScriptCSharpModel build data scripts and C# models from column descriptions.
 */
using System.ComponentModel;
using Xunit;
using ZALRANEX.Attributes;
using ZALRANEX.Threading;

namespace ZALRANEX.Tests
{
    /// <summary>
    /// The parts of a run that need no server, and a run against a server that can't be reached.
    /// </summary>
    public class ScriptGenerationTests
    {
        /// <summary>
        /// The list is out of run order. The expected outputs show OrderScripts puts the schema
        /// first, then the table with its index, then data, then the C# model.
        /// </summary>
        private static List<SQLObjectScript> Scripts() => new List<SQLObjectScript>
        {
            new SQLObjectScript(SQLObjectType.CSharpModel, "dbo", "Orders", "public partial class Orders { }"),
            new SQLObjectScript(SQLObjectType.Data, "dbo", "Orders", new List<string> { "-- rows 1", "-- rows 2" }),
            new SQLObjectScript(SQLObjectType.Index, "dbo", "Orders", "CREATE INDEX IX_Orders ON dbo.Orders (Date)"),
            new SQLObjectScript(SQLObjectType.UserTable, "dbo", "Orders", "CREATE TABLE dbo.Orders (Id int)"),
            new SQLObjectScript(SQLObjectType.Schema, "sales", new List<string> { "CREATE SCHEMA sales" })
        };

        [Fact]
        public void Individual_files_are_named_numbered_split_and_rolled_up_by_the_destination_options()
        {
            // A file name is built from an optional four-digit sequence number, the schema, and
            // the object. A data script split into parts adds a part number starting at 1. An
            // optional object type follows, and the extension is .cs for models and .sql
            // otherwise.
            var destination = new DestinationOptions { DestinationPath = "out", ScriptToIndividualFiles = true, PrependSequentialNumber = true, PrependSchemaName = true, AppendObjectType = true, RollupTableArtifacts = true };

            var files = ScriptGeneration.GetOutputFiles(ScriptGeneration.OrderScripts(Scripts(), new SQLDependencies()), destination);

            Assert.Equal(new[] { "0001.sales.Schema.sql", "0002.dbo.Orders.UserTable.sql", "0003.dbo.Orders.Data.1.sql", "0004.dbo.Orders.Data.2.sql", "0005.dbo.Orders.CSharpModel.cs" },
                files.Select(o => Path.GetFileName(o.Key)));
            // RollupTableArtifacts folds the index into the table's file. Each SQL script is
            // followed by a GO line, with CRLF line endings.
            Assert.Equal("CREATE TABLE dbo.Orders (Id int)\r\nGO\r\nCREATE INDEX IX_Orders ON dbo.Orders (Date)\r\nGO\r\n", files[1].Value);
            // A C# model is written as is, with no GO separator.
            Assert.Equal("public partial class Orders { }", files[4].Value);

            destination.RollupTableArtifacts = false;
            destination.PrependSequentialNumber = false;
            destination.AppendObjectType = false;
            files = ScriptGeneration.GetOutputFiles(ScriptGeneration.OrderScripts(Scripts(), new SQLDependencies()), destination);
            // Without rollup or a type suffix there are still five files, and the index text is
            // still found in dbo.Orders.sql.
            Assert.Equal(new[] { "sales.sql", "dbo.Orders.sql", "dbo.Orders.1.sql", "dbo.Orders.2.sql", "dbo.Orders.cs" }, files.Select(o => Path.GetFileName(o.Key)));
            Assert.Contains("CREATE INDEX", files[1].Value);
        }

        [Fact]
        public void One_file_holds_every_SQL_script_in_order()
        {
            // A DestinationPath without ScriptToIndividualFiles names a single file. It receives
            // every SQL script in order, each followed by GO, and leaves out the C# model.
            var files = ScriptGeneration.GetOutputFiles(ScriptGeneration.OrderScripts(Scripts(), new SQLDependencies()), new DestinationOptions { DestinationPath = "all.sql" });

            var file = Assert.Single(files);
            Assert.Equal("all.sql", file.Key);
            Assert.Equal("CREATE SCHEMA sales\r\nGO\r\nCREATE TABLE dbo.Orders (Id int)\r\nGO\r\nCREATE INDEX IX_Orders ON dbo.Orders (Date)\r\nGO\r\n-- rows 1\r\nGO\r\n-- rows 2\r\nGO\r\n", file.Value);
        }

        [Fact]
        public void Writing_deletes_keeps_or_skips_files_as_the_destination_options_say()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "old.sql"), "old");
            File.WriteAllText(Path.Combine(folder, "keep.txt"), "keep");
            File.WriteAllText(Path.Combine(folder, "a.sql"), "before");
            var files = new[] { new KeyValuePair<string, string>(Path.Combine(folder, "a.sql"), "after"), new KeyValuePair<string, string>(Path.Combine(folder, "b.sql"), "new") };

            // DoNotWriteOutputFiles stops deletion as well as writing, so the three existing files
            // stay.
            ScriptGeneration.WriteFiles(files, new DestinationOptions { DestinationPath = folder, ScriptToIndividualFiles = true, DoNotWriteOutputFiles = true, DeleteExistingFiles = true });
            Assert.Equal(3, Directory.GetFiles(folder).Length);

            // DoNotOverwriteExistingFiles keeps a.sql as it was but still creates b.sql.
            ScriptGeneration.WriteFiles(files, new DestinationOptions { DestinationPath = folder, ScriptToIndividualFiles = true, DoNotOverwriteExistingFiles = true });
            Assert.Equal("before", File.ReadAllText(Path.Combine(folder, "a.sql")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(folder, "b.sql")));

            // Old .sql files are removed before writing, while keep.txt, with another extension,
            // survives.
            ScriptGeneration.WriteFiles(files, new DestinationOptions { DestinationPath = folder, ScriptToIndividualFiles = true, DeleteExistingFiles = true });
            Assert.Equal(new[] { "a.sql", "b.sql", "keep.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(o => o));
            Assert.Equal("after", File.ReadAllText(Path.Combine(folder, "a.sql")));
        }

        [Fact]
        public void Each_object_comes_after_what_it_references()
        {
            var scripts = new List<SQLObjectScript>
            {
                new SQLObjectScript(SQLObjectType.Data, "dbo", "OrderLines", "-- lines"),
                new SQLObjectScript(SQLObjectType.Data, "dbo", "Orders", "-- orders"),
                new SQLObjectScript(SQLObjectType.View, "dbo", "OrderTotals", "CREATE VIEW dbo.OrderTotals AS SELECT * FROM [dbo].[Orders]"),
                new SQLObjectScript(SQLObjectType.UserDefinedFunction, "dbo", "Total", "CREATE FUNCTION dbo.Total() RETURNS int AS BEGIN RETURN (SELECT COUNT(*) FROM dbo.OrderTotals) END"),
                new SQLObjectScript(SQLObjectType.UserTable, "dbo", "OrdersArchive", "CREATE TABLE dbo.OrdersArchive (Id int)"),
                new SQLObjectScript(SQLObjectType.UserTable, "dbo", "Orders", "CREATE TABLE dbo.Orders (Id int)")
            };
            var dependencies = new SQLDependencies { new SQLDependency { ReferencingObject = "dbo.OrderLines", BaseObject = "dbo.Orders" } };

            // References are found by name with or without brackets: the view names
            // [dbo].[Orders], and the function names dbo.OrderTotals. The prefix inside
            // dbo.OrdersArchive and a script's own name do not count, and data scripts add
            // nothing.
            var found = ScriptGeneration.FindDependenciesByName(scripts);
            Assert.Equal(new[] { "dbo.OrderTotals>dbo.Orders", "dbo.Total>dbo.OrderTotals" }, found.Select(o => o.ReferencingObject + ">" + o.BaseObject));

            dependencies.AddRange(found);
            // A cycle is broken, not followed for ever.
            dependencies.Add(new SQLDependency { ReferencingObject = "dbo.Orders", BaseObject = "dbo.OrderLines" });
            // Tables come first in input order, then the view, then the function that reads it,
            // then data. The cycle is broken, so Orders data still precedes OrderLines data.
            var ordered = ScriptGeneration.OrderScripts(scripts, dependencies);

            Assert.Equal(new[] { "UserTable dbo.OrdersArchive", "UserTable dbo.Orders", "View dbo.OrderTotals", "UserDefinedFunction dbo.Total", "Data dbo.Orders", "Data dbo.OrderLines" },
                ordered.Select(o => $"{o.ObjectType} {o.SchemaAndObject}"));
        }

        private static List<SqlField> Fields() => new List<SqlField>
        {
            new SqlField { Index = 0, Name = "Id", Type = new SqlFieldType { FieldName = "Id", DataTypeName = "int" } },
            new SqlField { Index = 1, Name = "Name", Type = new SqlFieldType { FieldName = "Name", DataTypeName = "nvarchar", ColumnSize = 50 } }
        };

        /// <summary>
        /// Row values arrive as SQL literals that are already quoted and escaped, and they are
        /// copied into the VALUES list as given.
        /// </summary>
        private static readonly List<string[]> Rows = new List<string[]> { new[] { "1", "'Ann'" }, new[] { "2", "'O''Brien'" }, new[] { "3", "null" } };

        [Fact]
        public void Data_scripts_load_the_rows_update_the_existing_ones_and_insert_the_others()
        {
            var sqlOptions = new SQLScriptingOptions { UseIdentityInsert = true, IncludeNoCount = true };

            // With the boolean argument false, rows already in the table are updated from the
            // temporary table.
            string script = Assert.Single(ScriptGeneration.ScriptData("dbo", "People", Fields(), new List<string> { "Id" }, new List<string> { "Id" }, Rows, false, sqlOptions));

            // All rows are loaded into #Data, and matches on Id are updated. The rest are inserted
            // inside IDENTITY_INSERT ON and OFF because UseIdentityInsert is set, and then #Data
            // is dropped. IncludeNoCount puts SET NOCOUNT ON first.
            Assert.Equal(
                "SET NOCOUNT ON;\r\n" +
                "CREATE TABLE #Data ([Id] [int],[Name] [nvarchar](50));\r\n" +
                "INSERT INTO #Data ([Id], [Name]) VALUES\r\n(1, 'Ann'),\r\n(2, 'O''Brien'),\r\n(3, null);\r\n" +
                "UPDATE T SET T.[Name] = S.[Name] FROM [dbo].[People] AS T INNER JOIN #Data AS S ON T.[Id] = S.[Id];\r\n" +
                "SET IDENTITY_INSERT [dbo].[People] ON;\r\n" +
                "INSERT INTO [dbo].[People] ([Id], [Name]) SELECT S.[Id], S.[Name] FROM #Data AS S WHERE NOT EXISTS (SELECT 1 FROM [dbo].[People] AS T WHERE T.[Id] = S.[Id]);\r\n" +
                "SET IDENTITY_INSERT [dbo].[People] OFF;\r\n" +
                "DROP TABLE #Data;", script);

            // A numeric column keeps its precision and scale in the temporary table.
            Assert.Equal("[Price] [numeric] (10,2)", new SqlField { Name = "Price", Type = new SqlFieldType { DataTypeName = "numeric", NumericPrecision = 10, NumericScale = 2 } }.FieldDML());
        }

        [Fact]
        public void Data_scripts_keep_existing_rows_leave_identities_to_the_server_and_split_by_MaxDataRowsPerFile()
        {
            // MaxDataRowsPerFile of 2 splits three rows into two scripts, each with its own VALUES
            // list.
            var sqlOptions = new SQLScriptingOptions { UseIdentityInsert = false, MaxDataRowsPerFile = 2 };

            // With the boolean true no UPDATE is written. Without identity insert, Id is left out
            // of the final INSERT so the server assigns it.
            var scripts = ScriptGeneration.ScriptData("dbo", "People", Fields(), new List<string> { "Id" }, new List<string> { "Id" }, Rows, true, sqlOptions);

            Assert.Equal(2, scripts.Count);
            Assert.Contains("VALUES\r\n(1, 'Ann'),\r\n(2, 'O''Brien');", scripts[0]);
            Assert.Contains("VALUES\r\n(3, null);", scripts[1]);
            Assert.All(scripts, o => Assert.DoesNotContain("UPDATE", o));
            Assert.All(scripts, o => Assert.DoesNotContain("IDENTITY_INSERT", o));
            Assert.All(scripts, o => Assert.DoesNotContain("NOCOUNT", o));
            Assert.Contains("INSERT INTO [dbo].[People] ([Name]) SELECT S.[Name] FROM #Data AS S WHERE NOT EXISTS", scripts[0]);
        }

        /// <summary>
        /// Column names may hold spaces. A nullable DateTime2 maps to DateTime?, while a nullable
        /// NVarCharMax stays string.
        /// </summary>
        private static readonly List<(string Name, string SqlType, bool Nullable)> Columns = new List<(string, string, bool)>
        {
            ("Id", "Int", false), ("Order Date", "DateTime2", true), ("Note", "NVarCharMax", true)
        };

        [Fact]
        public void CSharp_models_with_basic_property_constructs()
        {
            // Basic constructs give auto-properties. The space in "Order Date" becomes an
            // underscore in the property name, while JsonProperty keeps the column name.
            string model = ScriptGeneration.ScriptCSharpModel("Shop", "Orders", Columns, new CodeScriptingOptions { ScriptBasicPropertyConstructs = true, IncludeJsonPropertyAnnotations = true });

            Assert.Equal(
                "using System;\r\nusing Newtonsoft.Json;\r\n\r\nnamespace Shop\r\n{\r\n    public partial class Orders\r\n    {\r\n" +
                "        [JsonProperty(\"Id\")]\r\n        public int Id { get; set; }\r\n\r\n" +
                "        [JsonProperty(\"Order Date\")]\r\n        public DateTime? Order_Date { get; set; }\r\n\r\n" +
                "        [JsonProperty(\"Note\")]\r\n        public string Note { get; set; }\r\n    }\r\n}\r\n", model);
        }

        [Fact]
        public void CSharp_models_with_full_property_constructs()
        {
            var code = new CodeScriptingOptions { ScriptFullPropertyConstructs = true, IncludeRaisePropertyChanged = true, IncludeValidateProperty = true, IncludeDataContractAnnotation = true, IncludeDataMemberAnnotation = true };

            // Full constructs give a backing field, _id here, and a setter that validates, assigns
            // and then raises the change. The data contract annotations add the
            // System.Runtime.Serialization using.
            string model = ScriptGeneration.ScriptCSharpModel("Shop", "Orders", Columns.Take(1), code);

            Assert.Equal(
                "using System;\r\nusing System.Runtime.Serialization;\r\n\r\nnamespace Shop\r\n{\r\n    [DataContract]\r\n    public partial class Orders\r\n    {\r\n" +
                "        private int _id;\r\n        [DataMember]\r\n        public int Id\r\n        {\r\n            get { return _id; }\r\n            set\r\n            {\r\n" +
                "                ValidateProperty(nameof(Id), value);\r\n                _id = value;\r\n                RaisePropertyChanged(nameof(Id));\r\n" +
                "            }\r\n        }\r\n    }\r\n}\r\n", model);
        }

        [Fact]
        public void ExecuteAsync_against_a_server_that_cannot_be_reached_reports_the_error_and_writes_nothing()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            var options = new GenerationOptions();
            // "localhost,1" is a server and port in SqlClient syntax, where this run expects to
            // find no server.
            options.ConnectionInfo.ServerName = "localhost,1";
            options.ConnectionInfo.DatabaseName = "Shop";
            options.ConnectionInfo.Username = "sa";
            options.DestinationOptions.DestinationPath = folder;
            options.DestinationOptions.ScriptToIndividualFiles = true;
            options.ScriptTypes.ScriptTables = true;
            options.ObjectSelections.Add(new ObjectSelection { Schema = "dbo", Name = "Orders", Type = BasicSQLObjectType.Table, ExportSchema = true });

            var generation = new ScriptGeneration(options);
            var reported = new List<object>();
            RunWorkerCompletedEventArgs? completed = null;
            using var done = new ManualResetEventSlim();
            var worker = new CancellableBackgroundWorker { WorkerReportsProgress = true };
            // ExecuteAsync gets the worker for progress reports and the DoWork arguments by ref.
            // Through these arguments it sets the Result that RunWorkerCompleted sees as false.
            worker.DoWork += (sender, e) => generation.ExecuteAsync(worker, ref e);
            // Progress events may be raised on another thread, so the list is locked both here and
            // where it is read.
            worker.ProgressChanged += (sender, e) => { lock (reported) { reported.Add(e.UserState!); } };
            worker.RunWorkerCompleted += (sender, e) => { completed = e; done.Set(); };

            worker.RunWorkerAsync();

            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));
            Assert.False(completed!.Cancelled);
            Assert.Equal(false, completed.Result);
            lock (reported)
            {
                // A reported state is either a string or a ProcessStatus, and at least one must
                // start with "Error:".
                Assert.Contains(reported, o => (o as string ?? (o as ProcessStatus)?.Text)?.StartsWith("Error:") == true);
            }
            // The failed run leaves the destination folder empty.
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }
    }
}
