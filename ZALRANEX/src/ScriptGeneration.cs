/*
 * Turns a run's options into SQL and C# scripts. Run opens one connection and wraps it in an SMO
 * Server. ScriptObject then scripts each selected object, reading rows through ScriptTableData
 * when data is asked for, and ReadDependencies can add references from the same open connection.
 * After the connection closes, name heuristics can add more references, and the scripts are
 * ordered, grouped into files and written. Execute and ExecuteAsync are two front ends to Run.
 * They differ only in how progress is shown, how cancellation is checked and how failures come
 * back.
 */
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using NTDLS.EmbeddedResource;
using ZALRANEX.Attributes;
using ZALRANEX.Diagnostics;
using ZALRANEX.Extensions;
using ZALRANEX.Threading;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ZALRANEX
{
    /// <summary>
    /// Writes the scripts of one run: the schema of the selected objects through SMO, the data of
    /// the selected tables and their C# models, in dependency order, to the destination.
    /// </summary>
    public partial class ScriptGeneration
    {
        /// <summary>
        /// Set once by the constructor and read by every later step, so a run's behaviour is fixed
        /// by what the options held when the class was built.
        /// </summary>
        private readonly GenerationOptions options;

        public ScriptGeneration(GenerationOptions options)
        {
            this.options = options;
        }

        /// <summary>
        /// The console run. Progress goes to the console; a failure ends in an exception.
        /// </summary>
        public void Execute()
        {
            // The console run has no way to stop, so the cancellation check always answers false
            // and every selection is scripted.
            int failures = Run(status => Console.WriteLine(StatusText(status)), () => false);

            // Failures of single objects do not stop Run; they are only counted, and the count is
            // turned into one exception here after all files have been written.
            if (failures > 0)
            {
                throw new Exception(StaticLocalizer.Localize("{0} object(s) could not be scripted. Details are in the log.", failures));
            }
        }

        /// <summary>
        /// The same run on a background worker: progress through ReportProgress, stopped when
        /// cancellation is asked. Result is true when every object was scripted.
        /// </summary>
        public void ExecuteAsync(BackgroundWorker worker, ref DoWorkEventArgs e)
        {
            // A plain BackgroundWorker only offers CancellationPending; the token is checked as
            // well when the worker is a CancellableBackgroundWorker.
            var cancellable = worker as CancellableBackgroundWorker;
            Func<bool> isCancelled = () => worker.CancellationPending || (cancellable != null && cancellable.CancellationToken.IsCancellationRequested);

            // Progress is dropped when the worker does not report progress, because ReportProgress
            // would throw in that case.
            void Report(ProcessStatus status)
            {
                if (worker.WorkerReportsProgress)
                {
                    // For example, Current 3 of TotalCount 8 gives 37.5, which the cast truncates
                    // to 37; with no total the percent stays 0.
                    int percent = status.TotalCount > 0 ? (int)(100.0 * status.Current / status.TotalCount) : 0;
                    // A plain message with no key and no total goes out as its text alone;
                    // anything else goes out as the whole status so the receiver can read Key,
                    // Current and TotalCount.
                    worker.ReportProgress(percent, string.IsNullOrEmpty(status.Key) && status.TotalCount == 0 ? status.Text : status);
                }
            }

            try
            {
                // Result is true only when Run counted no failed objects. A cancelled run can also
                // return 0, so the Cancel flag is what tells a stop apart from success.
                e.Result = Run(Report, isCancelled) == 0;
            }
            catch (Exception ex)
            {
                // Errors Run does not catch, such as a failed connection, end here: they are
                // logged, shown as one last status and reported as a false result instead of being
                // thrown.
                Log.Error("Script generation failed.", ex);
                Report(new ProcessStatus { Text = StaticLocalizer.Localize("Error: {0}", ex.Message) });
                e.Result = false;
            }

            // Cancel is read after the try, so a run stopped during an error is still marked as
            // cancelled.
            e.Cancel = isCancelled();
        }

        private static string StatusText(ProcessStatus status)
        {
            // The console form prints the percent with two decimals, for example 3 of 8 gives "…
            // (37.50%)"; without a total only the text is shown.
            return status.TotalCount > 0 ? $"{status.Text} ({100.0 * status.Current / status.TotalCount:N2}%)" : status.Text;
        }

        /// <summary>
        /// Scripts every selected object, orders the scripts and writes them. Returns the number
        /// of objects that failed; connection errors are thrown.
        /// </summary>
        private int Run(Action<ProcessStatus> report, Func<bool> isCancelled)
        {
            // Scripts from all selections collect here in selection order; ordering by dependency
            // happens only after the loop.
            var scripts = new List<SQLObjectScript>();
            var dependencies = new SQLDependencies();
            int failures = 0;

            report(new ProcessStatus { Text = StaticLocalizer.Localize("Connecting to {0}.", options.ConnectionInfo.ServerName) });

            // The connection stays open for scripting, data reads and the dependency query; name
            // heuristics and writing run after it has closed.
            using (var connection = new SqlConnection(options.ConnectionInfo.ConnectionString))
            {
                connection.Open();
                // SMO works over the already open SqlConnection, so both share the same login and
                // database context.
                var server = new Server(new ServerConnection(connection));
                var database = server.Databases[options.ConnectionInfo.DatabaseName];
                var scriptingOptions = GetScriptingOptions();

                int current = 0;
                foreach (var selection in options.ObjectSelections)
                {
                    if (isCancelled())
                    {
                        // Stopping here returns before anything is written, so a cancelled run
                        // leaves no files at all.
                        return failures;
                    }

                    current++;
                    // Current counts selections, including failed ones, so the percent reaches 100
                    // with the last selection whatever its outcome.
                    report(new ProcessStatus { Key = "Scripting", Text = StaticLocalizer.Localize("Scripting {0}.", selection.SchemaAndObject), Current = current, TotalCount = options.ObjectSelections.Count });

                    try
                    {
                        // A selection whose kind is disabled in ScriptTypes gives an empty list
                        // and adds nothing.
                        scripts.AddRange(ScriptObject(connection, database, scriptingOptions, selection));
                    }
                    catch (Exception ex)
                    {
                        // One failing object does not end the loop; it is counted, logged with the
                        // full exception and reported with the inner message when there is one.
                        failures++;
                        Log.Error($"Unable to script {selection.SchemaAndObject}.", ex);
                        report(new ProcessStatus { Text = StaticLocalizer.Localize("Unable to script {0}: {1}", selection.SchemaAndObject, ex.InnerException?.Message ?? ex.Message) });
                    }
                }

                // Dependencies are read inside the using block because the query needs the open
                // connection.
                if (options.SQLScriptingOptions.DetectDependencies)
                {
                    report(new ProcessStatus { Text = StaticLocalizer.Localize("Detecting dependencies.") });
                    dependencies.AddRange(ReadDependencies(connection));
                }
            }

            if (options.SQLScriptingOptions.DependencyHeuristics)
            {
                // The heuristics look only at the collected scripts, so they work after the
                // connection is gone and can add to the dependencies read from the server.
                dependencies.AddRange(FindDependenciesByName(scripts));
            }

            // This second check catches a stop asked during the dependency steps, again before any
            // file is written.
            if (isCancelled())
            {
                return failures;
            }

            // The scripts and dependencies go to OrderScripts. GetOutputFiles turns its result
            // into the file list, which is counted for the report and handed to WriteFiles.
            var files = GetOutputFiles(OrderScripts(scripts, dependencies), options.DestinationOptions);
            report(new ProcessStatus { Text = StaticLocalizer.Localize("Writing {0} file(s).", files.Count) });
            WriteFiles(files, options.DestinationOptions);

            return failures;
        }

        private ScriptingOptions GetScriptingOptions()
        {
            var sqlOptions = options.SQLScriptingOptions;

            // Names are always schema-qualified, including foreign key references, and primary
            // keys, unique keys and defaults are always scripted with their tables.
            return new ScriptingOptions
            {
                IncludeIfNotExists = sqlOptions.IncludeIfNotExists,
                SchemaQualify = true,
                SchemaQualifyForeignKeysReferences = true,
                DriPrimaryKey = true,
                DriUniqueKeys = true,
                DriDefaults = true,
                // Where and how an index is stored: file groups, partitions and compression.
                NoFileGroup = !sqlOptions.IncludeIndexOptions,
                NoIndexPartitioningSchemes = !sqlOptions.IncludeIndexOptions,
                NoTablePartitioningSchemes = !sqlOptions.IncludeIndexOptions,
                ScriptDataCompression = sqlOptions.IncludeIndexOptions
            };
        }

        /// <summary>
        /// The scripts of one selected object, for each kind that ScriptTypes enables.
        /// </summary>
        private List<SQLObjectScript> ScriptObject(SqlConnection connection, Database database, ScriptingOptions scriptingOptions, ObjectSelection selection)
        {
            // Both selection flags and the ScriptTypes switches decide what is scripted: a kind
            // turned off in ScriptTypes is skipped even when the object is ticked.
            var types = options.ScriptTypes;
            var result = new List<SQLObjectScript>();

            // Add scripts every IScriptable item in the list, so null entries and items of other
            // types are dropped. It records a script only when at least one statement came out, so
            // a table without triggers adds no trigger script.
            void Add(SQLObjectType type, string schema, string name, IEnumerable<object> objects)
            {
                var statements = new List<string>();
                foreach (IScriptable item in objects.OfType<IScriptable>())
                {
                    statements.AddRange(ApplySetOptions(item.Script(scriptingOptions).ToList()));
                }
                if (statements.Count > 0)
                {
                    result.Add(new SQLObjectScript(type, schema, name, statements));
                }
            }

            if (selection.ExportSchema)
            {
                // The when guards leave the switch without a match when a kind is disabled, so
                // nothing is scripted for it.
                switch (selection.Type)
                {
                    case BasicSQLObjectType.Schema when types.ScriptSchemas:
                        // Schemas and users are scripted directly rather than through Add, so they
                        // are recorded even when their statement list is empty.
                        result.Add(new SQLObjectScript(SQLObjectType.Schema, selection.Schema, ApplySetOptions(database.Schemas[selection.Schema].Script(scriptingOptions).ToList())));
                        break;
                    case BasicSQLObjectType.User when types.ScriptUsers:
                        result.Add(new SQLObjectScript(SQLObjectType.User, selection.Name, ApplySetOptions(database.Users[selection.Name].Script(scriptingOptions).ToList())));
                        break;
                    case BasicSQLObjectType.UserDefinedType when types.ScriptUserDefinedTypes:
                        // A name is first looked up as a table type; only when that lookup gives
                        // no table type are the alias type and the CLR type of the same name
                        // tried, and missing ones are filtered out.
                        if (database.UserDefinedTableTypes[selection.Name, selection.Schema] is UserDefinedTableType tableType)
                        {
                            Add(SQLObjectType.UserDefinedTableType, selection.Schema, selection.Name, new[] { tableType });
                        }
                        else
                        {
                            Add(SQLObjectType.UserDefinedType, selection.Schema, selection.Name,
                                new object[] { database.UserDefinedDataTypes[selection.Name, selection.Schema], database.UserDefinedTypes[selection.Name, selection.Schema] }.Where(o => o != null));
                        }
                        break;
                    case BasicSQLObjectType.XMLSchemaCollection when types.ScriptXMLSchemaCollections:
                        Add(SQLObjectType.XMLSchemaCollection, selection.Schema, selection.Name, new[] { database.XmlSchemaCollections[selection.Name, selection.Schema] });
                        break;
                    case BasicSQLObjectType.Sequence when types.ScriptSequences:
                        Add(SQLObjectType.SequenceObject, selection.Schema, selection.Name, new[] { database.Sequences[selection.Name, selection.Schema] });
                        break;
                    case BasicSQLObjectType.View when types.ScriptViews:
                        Add(SQLObjectType.View, selection.Schema, selection.Name, new[] { database.Views[selection.Name, selection.Schema] });
                        break;
                    case BasicSQLObjectType.Procedure when types.ScriptProcedures:
                        Add(SQLObjectType.StoredProcedure, selection.Schema, selection.Name, new[] { database.StoredProcedures[selection.Name, selection.Schema] });
                        break;
                    case BasicSQLObjectType.Function when types.ScriptFunctions:
                        var function = database.UserDefinedFunctions[selection.Name, selection.Schema];
                        // Only scalar functions are marked UserDefinedFunction; every other
                        // function type, table-valued ones included, becomes
                        // InlineUserDefinedFunction.
                        Add(function.FunctionType == UserDefinedFunctionType.Scalar ? SQLObjectType.UserDefinedFunction : SQLObjectType.InlineUserDefinedFunction, selection.Schema, selection.Name, new[] { function });
                        break;
                    case BasicSQLObjectType.Table when types.ScriptTables:
                        var table = database.Tables[selection.Name, selection.Schema];
                        Add(SQLObjectType.UserTable, selection.Schema, selection.Name, new[] { table });

                        // Each artifact kind of the table is a script of its own, named after the
                        // table, so RollupTableArtifacts can put it into the table's file.
                        if (types.ScriptCheckConstraints)
                        {
                            // Checks, indexes, statistics and the other table artifacts share the
                            // table's schema and name but have their own object type, which keeps
                            // them apart from the table's own script.
                            Add(SQLObjectType.CheckConstraint, selection.Schema, selection.Name, table.Checks.Cast<Check>());
                        }
                        if (types.ScriptIndexes)
                        {
                            // Primary and unique keys are part of the table's own script.
                            Add(SQLObjectType.Index, selection.Schema, selection.Name, table.Indexes.Cast<Microsoft.SqlServer.Management.Smo.Index>().Where(o => o.IndexKeyType == IndexKeyType.None));
                        }
                        if (types.ScriptStatistics)
                        {
                            // Statistics created for an index or created automatically by the
                            // server are left out; only statistics made on purpose are scripted.
                            Add(SQLObjectType.Statistic, selection.Schema, selection.Name, table.Statistics.Cast<Statistic>().Where(o => !o.IsFromIndexCreation && !o.IsAutoCreated));
                        }
                        if (types.ScriptFullTextIndexes && table.FullTextIndex != null)
                        {
                            Add(SQLObjectType.FullTextIndex, selection.Schema, selection.Name, new[] { table.FullTextIndex });
                        }
                        if (types.ScriptTriggers)
                        {
                            // The triggers scripted here are only those of the table itself; the
                            // table's foreign keys follow as a separate script.
                            Add(SQLObjectType.Trigger, selection.Schema, selection.Name, table.Triggers.Cast<Trigger>());
                        }
                        if (types.ScriptForeignKeys)
                        {
                            Add(SQLObjectType.ForeignKey, selection.Schema, selection.Name, table.ForeignKeys.Cast<ForeignKey>());
                        }
                        // Edge constraints exist from SQL Server 2019 (version 15) on.
                        if (types.ScriptEdgeConstraints && database.Parent.VersionMajor >= 15)
                        {
                            Add(SQLObjectType.EdgeConstraint, selection.Schema, selection.Name, table.EdgeConstraints.Cast<EdgeConstraint>());
                        }
                        if (types.ScriptExtendedProperties)
                        {
                            // Table-level and column-level extended properties are gathered into
                            // one ExtendedProperty script for the table.
                            Add(SQLObjectType.ExtendedProperty, selection.Schema, selection.Name,
                                table.ExtendedProperties.Cast<ExtendedProperty>().Concat(table.Columns.Cast<Column>().SelectMany(o => o.ExtendedProperties.Cast<ExtendedProperty>())));
                        }
                        break;
                }
            }

            // Data is scripted apart from ExportSchema, so a table can give data and no schema;
            // other object kinds never give data.
            if (selection.Type == BasicSQLObjectType.Table && selection.ExportData && types.ScriptData)
            {
                result.Add(ScriptTableData(connection, database.Tables[selection.Name, selection.Schema], selection.DoNotUpdateExistingData));
            }

            if (selection.Type == BasicSQLObjectType.Table && selection.ExportCSharpModels && types.ScriptCSharpModels)
            {
                var table = database.Tables[selection.Name, selection.Schema];
                // Each column becomes a tuple of its name, the name of its SqlDataType value and
                // whether it allows nulls; ScriptCSharpModel builds the model from these alone.
                var columns = table.Columns.Cast<Column>().Select(o => (o.Name, o.DataType.SqlDataType.ToString(), o.Nullable)).ToList();
                result.Add(new SQLObjectScript(SQLObjectType.CSharpModel, selection.Schema, selection.Name, ScriptCSharpModel(database.Name, selection.Name, columns, options.CodeScriptingOptions)));
            }

            return result;
        }

        /// <summary>
        /// Reads the rows of a table and turns them into data scripts, one for each
        /// MaxDataRowsPerFile rows.
        /// </summary>
        private SQLObjectScript ScriptTableData(SqlConnection connection, Table table, bool doNotUpdateExistingData)
        {
            // Computed and rowversion columns take no values.
            var columns = table.Columns.Cast<Column>().Where(o => !o.Computed && o.DataType.SqlDataType != SqlDataType.Timestamp).ToList();
            // The primary key's columns, in index order, are passed on as the key; a table without
            // a primary key gives an empty list.
            var keyColumns = table.Indexes.Cast<Microsoft.SqlServer.Management.Smo.Index>().FirstOrDefault(o => o.IndexKeyType == IndexKeyType.DriPrimaryKey)?.IndexedColumns.Cast<IndexedColumn>().Select(o => o.Name).ToList() ?? new List<string>();
            // Identity columns are taken from the columns that are read, so they are among the
            // selected values.
            var identityColumns = columns.Where(o => o.Identity).Select(o => o.Name).ToList();

            var rows = new List<string[]>();
            List<SqlField> fields;

            // Only the kept columns are selected, each name passed through QuoteName, and their
            // order here sets the order of the fields and values.
            using (var command = new SqlCommand($"SELECT {string.Join(", ", columns.Select(o => QuoteName(o.Name)))} FROM {QuoteName(table.Schema)}.{QuoteName(table.Name)}", connection))
            using (var reader = command.ExecuteReader())
            {
                // The field list is built from the reader's result set, so it follows the SELECT's
                // column order and each row array lines up with it.
                fields = SqlField.ProduceFieldList(reader);
                while (reader.Read())
                {
                    // All rows are turned into strings and held in memory before any statement is
                    // built, so a large table is read completely first.
                    rows.Add(fields.Select(o => o.GetStringRepresentationValue(reader)).ToArray());
                }
            }

            return new SQLObjectScript(SQLObjectType.Data, table.Schema, table.Name,
                ScriptData(table.Schema, table.Name, fields, keyColumns, identityColumns, rows, doNotUpdateExistingData, options.SQLScriptingOptions));
        }

        /// <summary>
        /// What each object references, from sys.sql_expression_dependencies and the foreign keys.
        /// </summary>
        private static SQLDependencies ReadDependencies(SqlConnection connection)
        {
            var dependencies = new SQLDependencies();

            // The query text is loaded from an embedded resource, and each row must have
            // ReferencingObject, BaseObject and Source columns.
            using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDependencies.sql"), connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Each value is stored as the string the reader gives, with no further
                    // checking or lookup.
                    dependencies.Add(new SQLDependency
                    {
                        ReferencingObject = reader["ReferencingObject"].ToString(),
                        BaseObject = reader["BaseObject"].ToString(),
                        Source = reader["Source"].ToString()
                    });
                }
            }

            return dependencies;
        }
    }
}
