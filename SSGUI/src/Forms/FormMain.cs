/*
 * Runs the main window of a SQL Server script generator. It asks for a connection, lists the
 * server's databases, and loads the chosen database's objects into a checkable tree on a
 * background worker while a modal progress dialog blocks the window. Generate turns the checked
 * tree nodes and the form controls into a GenerationOptions object and hands it to FormGenerate.
 * Three boolean fields (selectionModeChanging, loadingDatabaseList, inAfterCheck) keep event
 * handlers from reacting to changes the code makes itself. Options are written to the settings
 * file on Generate and on close, and the per-database selection is remembered in a YAML file and
 * restored whenever that database is loaded.
 */
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using NTDLS.EmbeddedResource;
using ZALRANEX;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using NTDLS.WinFormsHelpers;
using NTDLS.WinFormsHelpers.Forms;
using ZALRANEX.ADO;
using ZALRANEX.Attributes;
using ZALRANEX.Diagnostics;
using ZALRANEX.Extensions;
using ZALRANEX.IO;
using ZALRANEX.Threading;
using SSGUI.Classes;
using SSGUI.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SSGUI.Forms
{
    public partial class FormMain : Form, ILanguageAware
    {
        /// <summary>
        /// Holds the localized title without the "[server:database]" suffix. UpdateTitle can then
        /// rebuild the suffix from this value each time instead of adding a new one to a title that
        /// already has one.
        /// </summary>
        private string originalFormTitle = string.Empty;

        /// <summary>
        /// Carries the finished tree from the worker thread to the UI thread through e.Result. The
        /// completion handler tells it apart from an Exception stored in the same slot.
        /// </summary>
        private class UIDatabaseObjects
        {
            /// <summary>
            /// Replaced in DoWork by the database node. The empty node created here is never shown.
            /// </summary>
            public ObjectTreeNode FirstLevelObjects = new();
        }

        public FormMain()
        {
            // The designer controls must exist before localization, theming and LoadSettings touch
            // them.
            InitializeComponent();
            FormLocalizer.Apply(this);
            Theming.InitializeForm(this);
            // Read after FormLocalizer.Apply so the stored base title is already translated.
            originalFormTitle = Text;
            // The designer leaves all five selection-mode radios unchecked. This makes Export
            // schema the starting mode and fires its CheckedChanged handler, which runs
            // CheckSelectedModeNodes on a tree that is still empty.
            radioButtonExportSchema.Checked = true;

            // Runs after the default mode is set. ApplyOptions assigns Checked on many controls,
            // and those assignments fire their CheckedChanged handlers.
            LoadSettings();

            // Generate stays disabled until SetupConnection has loaded a database.
            EnableForm(false);
        }

        /// <summary>
        /// Only the Generate button is toggled; every other control stays usable without a
        /// connection.
        /// </summary>
        private void EnableForm(bool enabled)
        {
            buttonGenerate.Enabled = enabled;
        }

        /// <summary>
        /// Has no initializer, so it is null until the connect dialog first returns OK.
        /// UpdateTitle, BuildGenerationOptions, SaveRememberedSelection and the profile mismatch
        /// check each test for that null. comboBoxDatabases_SelectedIndexChanged changes its
        /// DatabaseName in place.
        /// </summary>
        SQLConnectionAttributes connectionInfo;

        /// <summary>
        /// Set by PopulateObjects for the duration of one load. DoWork waits on it, ProgressChanged
        /// writes to it, and RunWorkerCompleted closes it. It still points to the disposed dialog
        /// after the load.
        /// </summary>
        FormProgress? progressForm;

        /// <summary>
        /// True during bulk changes to the tree (mode switch, filtering, profile apply, Clear All).
        /// While it is set, treeViewObjects_AfterCheck returns without doing anything, so each bulk
        /// routine sets the check state itself.
        /// </summary>
        bool selectionModeChanging = false;
        /// <summary>
        /// True while SetupConnection fills and selects in the database combo box. It keeps the
        /// combo's change handler from starting a second tree load.
        /// </summary>
        bool loadingDatabaseList = false;
        /// <summary>
        /// Set once per successful connection. DoWork reads it to skip the user enumeration.
        /// </summary>
        bool isSqlAzure = false;
        /// <summary>
        /// Re-entrancy guard. The AfterCheck handler changes Checked on other nodes, and each of
        /// those changes raises AfterCheck again.
        /// </summary>
        private bool inAfterCheck = false;

        /// <summary>
        /// Prompts the user to enter a database connection string and loads the list of available databases.
        /// </summary>
        private bool SetupConnection()
        {
            // Returns true only when the dialog is accepted and both the database list and the
            // tree load. Cancelling returns false and leaves connectionInfo, the tree and the
            // title unchanged. An exception from the connection or the list query shows a message
            // and also returns false.
            try
            {
                using (var dlgConnect = new FormSQLConnect())
                {
                    // Pre-fills the dialog with the current connection, which is null the first
                    // time.
                    dlgConnect.SetConnectionInfo(connectionInfo);
                    if (dlgConnect.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    // The new connection replaces the old one only after OK, so a cancelled dialog
                    // keeps the previous connection.
                    connectionInfo = dlgConnect.ConnectionInfo;
                }

                // This flag stops comboBoxDatabases_SelectedIndexChanged from reloading the tree
                // while DataSource and SelectedItem are assigned below. PopulateObjects is called
                // once, explicitly, before the flag is cleared; a failure clears it too.
                loadingDatabaseList = true;

                // Connects to master rather than to the configured database to read sys.databases.
                // The database list is ordered by name.
                using (var connection = new SqlConnection(connectionInfo.ConnectionStringAlternateDatabase("master")))
                {
                    connection.Open();
                    comboBoxDatabases.DataSource = connection.GetSQLValueList<string>("select name from sys.databases order by name");

                    //Get this now, because we have an open connection.
                    isSqlAzure = Helpers.IsSQLAzure(connectionInfo.ToString());

                    connection.Close();
                }

                // Selects the database named in the dialog. PopulateObjects loads
                // connectionInfo.DatabaseName, not the combo box's text.
                comboBoxDatabases.SelectedItem = connectionInfo.DatabaseName;
                // Blocks in a modal progress dialog until enumeration finishes. Errors during
                // enumeration are caught inside DoWork and reported by the completion handler, not
                // thrown here. The lines after this call therefore still run when enumeration
                // fails.
                PopulateObjects();
                // Cleared only after the explicit load, so the selection change made above cannot
                // trigger a second PopulateObjects.
                loadingDatabaseList = false;

                // Reached after any load attempt that did not throw, including one whose
                // enumeration reported an error.
                EnableForm(true);

                return true;
            }
            catch (Exception ex)
            {
                // Cleared on the failure path too; otherwise the combo box would stop reacting to
                // database changes.
                loadingDatabaseList = false;
                MessageBox.Show(StaticLocalizer.Localize("An error occurred while establishing the connection. Ensure that you have access to the selected database.\r\n\r\n{0}", ex.Message), StaticLocalizer.Localize("Connection Error"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            return false;
        }

        private void UpdateTitle()
        {
            // For a base title T, server S and database D the result is "T [S:D]". With no
            // connection the plain base title is restored.
            Text = connectionInfo == null ? originalFormTitle : $"{originalFormTitle} [{connectionInfo.ServerName}:{connectionInfo.DatabaseName}]";
        }

        /// <summary>
        /// Re-applies the localized form and control text.
        /// </summary>
        public void LanguageChanged()
        {
            // Looks up the designer-time text of the form title and translates it again. If no
            // source text is registered, the current base title is translated instead.
            originalFormTitle = StaticLocalizer.Localize(FormLocalizer.SourceText(this, nameof(Text)) ?? originalFormTitle);

            UpdateTitle();

            // Only folder nodes carry SourceText. Object nodes and the database node show real
            // object names and keep their text.
            foreach (var node in AllNodes().Where(o => o.SourceText != null))
            {
                node.Text = StaticLocalizer.Localize(node.SourceText!);
            }
        }

        private void menuItemLanguage_Click(object sender, EventArgs e)
        {
            LanguageChooser.Choose(this);
        }

        private void PopulateObjects()
        {
            // Called before loading so the title already names the database being enumerated.
            UpdateTitle();

            // The field and the local refer to the same dialog. The using disposes it when this
            // method returns, after the completion handler has closed it.
            using var progress = progressForm = new FormProgress();
            // All three handlers are attached before RunWorkerAsync. WorkerReportsProgress must be
            // true, or each ReportProgress call in DoWork throws InvalidOperationException.
            BackgroundWorker computeBackgroundWorker = new CancellableBackgroundWorker();
            computeBackgroundWorker.RunWorkerCompleted += PopulateObjects_RunWorkerCompleted;
            computeBackgroundWorker.DoWork += PopulateObjects_DoWork;
            computeBackgroundWorker.ProgressChanged += PopulateObjects_ProgressChanged;
            computeBackgroundWorker.WorkerReportsProgress = true;
            // The worker can start before the dialog appears, which is why DoWork first waits for
            // the dialog to become visible.
            computeBackgroundWorker.RunWorkerAsync();

            // ShowDialog runs a nested message loop. ProgressChanged and RunWorkerCompleted,
            // raised on the UI thread's synchronization context, are processed while this call
            // blocks. The call returns when the completion handler closes the dialog.
            progress.ShowDialog();
        }

        /// <summary>
        /// Updates the progress form.
        /// </summary>
        private void PopulateObjects_ProgressChanged(object? sender, ProgressChangedEventArgs e)
        {
            // Each ReportProgress call in DoWork passes a localized message as UserState, so the
            // text shown is always one of the "Loading ..." strings.
            progressForm!.BodyText = e.UserState!.ToString()!;
        }

        /// <summary>
        /// Builds the complete tree as detached ObjectTreeNode objects on the worker thread; none
        /// of them is attached to the TreeView here. Any exception is caught and stored as e.Result
        /// instead of being left for the worker to report through e.Error.
        /// </summary>
        private void PopulateObjects_DoWork(object? sender, DoWorkEventArgs e)
        {
            try
            {
                // The server version is read once; its Major number selects the user and
                // user-defined-type query variants below.
                var sqlVersion = Helpers.GetSQLServerVersion(connectionInfo.ConnectionString);

                var uiDatabaseObjects = new UIDatabaseObjects();

                // Polls until the modal progress dialog is on screen. Progress messages and the
                // final Close then reach a dialog that is already showing.
                while (progressForm!.Visible == false)
                    Thread.Sleep(1);

                using (var connection = new SqlConnection(connectionInfo.ConnectionString))
                {
                    connection.Open();
                    ServerConnection srvConnection;
                    // With integrated security, SMO reuses the open SqlConnection. Otherwise it
                    // builds its own connection from the server name, user name and password.
                    if (connectionInfo.UseIntegratedSecurity)
                    {
                        srvConnection = new ServerConnection(connection);
                    }
                    else
                    {
                        srvConnection = new ServerConnection(connectionInfo.ServerName, connectionInfo.Username, connectionInfo.Password);
                    }

                    // The SMO database object is used only for its name on the root node; the
                    // enumeration queries below run on the plain SqlConnection.
                    var srv = new Server(srvConnection);
                    var db = srv.Databases[connectionInfo.DatabaseName];

                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading artifacts..."));

                    // The database node and every folder node are typed Folder.
                    // buttonGenerate_Click skips that type, so checking a folder never exports the
                    // folder itself.
                    uiDatabaseObjects.FirstLevelObjects = new ObjectTreeNode
                    {
                        Text = db.Name,
                        Type = BasicSQLObjectType.Folder,
                    };
                    // Expand is called before the node belongs to a TreeView, so the root appears
                    // expanded once the completion handler adds it.
                    uiDatabaseObjects.FirstLevelObjects.Expand();

                    #region Create first level object types.

                    // Folder nodes keep the untranslated SourceText next to the localized Text so
                    // LanguageChanged can translate them again. The order of the Nodes.Add calls
                    // sets the display order: Schemas, XML Schema Collections, Tables, User
                    // Defined Types, Users, Procedures, Functions, Sequences, Views.
                    var nodeSchemas = new ObjectTreeNode
                    {
                        SourceText = "Schemas",
                        Text = StaticLocalizer.Localize("Schemas"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeSchemas);

                    var nodeXMLSchemaCollections = new ObjectTreeNode
                    {
                        SourceText = "XML Schema Collections",
                        Text = StaticLocalizer.Localize("XML Schema Collections"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeXMLSchemaCollections);

                    var nodeTables = new ObjectTreeNode
                    {
                        SourceText = "Tables",
                        Text = StaticLocalizer.Localize("Tables"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeTables);

                    var nodeUserDefinedTypes = new ObjectTreeNode
                    {
                        SourceText = "User Defined Types",
                        Text = StaticLocalizer.Localize("User Defined Types"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeUserDefinedTypes);

                    var nodeUsers = new ObjectTreeNode
                    {
                        SourceText = "Users",
                        Text = StaticLocalizer.Localize("Users"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeUsers);

                    var nodeProcedures = new ObjectTreeNode
                    {
                        SourceText = "Procedures",
                        Text = StaticLocalizer.Localize("Procedures"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeProcedures);

                    var nodeFunctions = new ObjectTreeNode
                    {
                        SourceText = "Functions",
                        Text = StaticLocalizer.Localize("Functions"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeFunctions);

                    var nodeSequences = new ObjectTreeNode
                    {
                        SourceText = "Sequences",
                        Text = StaticLocalizer.Localize("Sequences"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeSequences);

                    var nodeViews = new ObjectTreeNode
                    {
                        SourceText = "Views",
                        Text = StaticLocalizer.Localize("Views"),
                        Type = BasicSQLObjectType.Folder
                    };
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Add(nodeViews);
                    #endregion

                    #region Schemas.
                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading Schemas..."));

                    // Each enumeration query is read from an embedded resource and runs on the
                    // same open connection, one reader at a time. Each reader is disposed before
                    // the next command runs.
                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseSchemas.sql"), connection))
                    {
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            // A schema row supplies both the schema name and its principal.
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["PrincipalName"].ToString()!,
                                Type = BasicSQLObjectType.Schema
                            };

                            // A schema "sales" owned by principal "dbo" is shown as "sales (dbo)";
                            // schema "dbo" owned by "dbo" is shown as just "dbo".
                            node.Text = node.Schema != node.Name ? $"{node.Schema} ({node.Name})" : node.Name;

                            nodeSchemas.Nodes.Add(node);
                        }
                    }
                    #endregion

                    #region Users.
                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading Users..."));
                    // Users are not enumerated on Azure SQL. The Users folder then stays empty and
                    // is removed further down.
                    if (!isSqlAzure)
                    {
                        string sqlUsers;
                        // Major version 11 and above use the newer user query; every lower version
                        // uses the older one.
                        if (sqlVersion.Major >= 11)
                        {
                            sqlUsers = EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseUsers_2012_Plus.sql");
                        }
                        else
                        {
                            sqlUsers = EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseUsers_2005_2008.sql");
                        }
                        using (var command = new SqlCommand(sqlUsers, connection))
                        {
                            using var sqlReader = command.ExecuteReader();

                            while (sqlReader.Read())
                            {
                                var node = new ObjectTreeNode
                                {
                                    Schema = sqlReader["SchemaName"].ToString()!,
                                    Name = sqlReader["UserName"].ToString()!,
                                    Type = BasicSQLObjectType.User
                                };

                                // The node shows only the user name. The schema value read from
                                // the row is stored on the node but not displayed.
                                node.Text = node.Name;

                                nodeUsers.Nodes.Add(node);
                            }
                        }
                    }
                    #endregion

                    #region User Defined Types.
                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading User Defined Types..."));
                    string sql;
                    // Major version 10 and above use the newer type query; lower versions use the
                    // older one.
                    if (sqlVersion.Major >= 10)
                    {
                        sql = EmbeddedResourceReader.LoadText(@"Scripts\GetUserDefinedTypes_2008_Plus.sql");
                    }
                    else
                    {
                        sql = EmbeddedResourceReader.LoadText(@"Scripts\GetUserDefinedTypes_2005.sql");
                    }

                    using (var command = new SqlCommand(sql, connection))
                    {
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["TypeName"].ToString()!,
                                Type = BasicSQLObjectType.UserDefinedType
                            };

                            // Schema "dbo" with type "Phone" shows as "dbo.Phone". A NULL schema
                            // column arrives as DBNull, which converts to an empty string, so only
                            // the type name is shown.
                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;

                            nodeUserDefinedTypes.Nodes.Add(node);
                        }
                    }
                    #endregion

                    #region XML Schema Collections.
                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading XML Schema Collections..."));

                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetXMLSchemaCollections.sql"), connection))
                    {
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["CollectionName"].ToString()!,
                                Type = BasicSQLObjectType.XMLSchemaCollection
                            };

                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;

                            nodeXMLSchemaCollections.Nodes.Add(node);
                        }
                    }
                    #endregion

                    #region Tables.
                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading Tables..."));

                    // Tables, views, procedures, functions and sequences all share one query. They
                    // differ only in the @Type parameter, which takes sys.objects type codes.
                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), connection))
                    {
                        // "U" selects user tables.
                        command.Parameters.AddWithValue("@Type", "U");
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["ObjectName"].ToString()!,
                                Type = BasicSQLObjectType.Table
                            };

                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;

                            nodeTables.Nodes.Add(node);
                        }
                    }
                    #endregion

                    #region Views.
                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading Views..."));

                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), connection))
                    {
                        // "V" selects views.
                        command.Parameters.AddWithValue("@Type", "V");
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["ObjectName"].ToString()!,
                                Type = BasicSQLObjectType.View
                            };

                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;

                            nodeViews.Nodes.Add(node);
                        }
                    }
                    #endregion

                    #region Stored Procedures
                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading Stored Procedures..."));

                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), connection))
                    {
                        // "P" selects stored procedures.
                        command.Parameters.AddWithValue("@Type", "P");
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["ObjectName"].ToString()!,
                                Type = BasicSQLObjectType.Procedure
                            };

                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;
                            nodeProcedures.Nodes.Add(node);
                        }
                    }
                    #endregion

                    #region Functions.

                    #region User Defined Functions.
                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading User Defined Functions..."));

                    // Three queries fill one Functions folder with nodes all typed Function.
                    // Scalar functions ("FN") are added first, then table-valued functions ("TF"),
                    // then inline table-valued functions ("IF").
                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), connection))
                    {
                        command.Parameters.AddWithValue("@Type", "FN");
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["ObjectName"].ToString()!,
                                Type = BasicSQLObjectType.Function
                            };

                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;
                            nodeFunctions.Nodes.Add(node);
                        }
                    }

                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), connection))
                    {
                        command.Parameters.AddWithValue("@Type", "TF");
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["ObjectName"].ToString()!,
                                Type = BasicSQLObjectType.Function
                            };

                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;
                            nodeFunctions.Nodes.Add(node);
                        }
                    }

                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), connection))
                    {
                        command.Parameters.AddWithValue("@Type", "IF");
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["ObjectName"].ToString()!,
                                Type = BasicSQLObjectType.Function
                            };

                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;
                            nodeFunctions.Nodes.Add(node);
                        }
                    }

                    #endregion

                    #region Sequences.

                    ((BackgroundWorker)sender!).ReportProgress(0, StaticLocalizer.Localize("Loading Sequences..."));

                    using (var command = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), connection))
                    {
                        // "SO" selects sequence objects.
                        command.Parameters.AddWithValue("@Type", "SO");
                        using var sqlReader = command.ExecuteReader();

                        while (sqlReader.Read())
                        {
                            var node = new ObjectTreeNode
                            {
                                Schema = sqlReader["SchemaName"].ToString()!,
                                Name = sqlReader["ObjectName"].ToString()!,
                                Type = BasicSQLObjectType.Sequence
                            };

                            node.Text = node.Schema != null && node.Schema != string.Empty ? $"{node.Schema}.{node.Name}" : node.Name;
                            nodeSequences.Nodes.Add(node);
                        }
                    }
                    #endregion
                    #endregion

                    connection.Close();
                }

                // Empty folders are collected first and removed afterwards, because removing nodes
                // from a collection while a foreach walks it throws. For example, a database with
                // no sequences ends up with no Sequences folder.
                var removalList = new List<ObjectTreeNode>();

                //Remove all unused top level nodes.
                foreach (ObjectTreeNode node in uiDatabaseObjects.FirstLevelObjects.Nodes)
                {
                    if (node.Nodes.Count == 0)
                    {
                        removalList.Add(node);
                    }
                }

                foreach (var node in removalList)
                {
                    uiDatabaseObjects.FirstLevelObjects.Nodes.Remove(node);
                }

                // Handed to RunWorkerCompleted on the UI thread.
                e.Result = uiDatabaseObjects;
            }
            catch (Exception ex)
            {
                // Storing the exception as the result leaves e.Error null, so the completion
                // handler only has to check the type of e.Result.
                e.Result = ex;
            }
        }

        private void PopulateObjects_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            // The old tree is cleared first. After an enumeration error the tree therefore stays
            // empty, and TreeRoot returns null.
            treeViewObjects.Nodes.Clear();

            if (e.Result != null)
            {
                if (e.Result is Exception exception)
                {
                    MessageBox.Show(StaticLocalizer.Localize("An error occurred enumerating the database:\r\n{0}", exception.Message), StaticLocalizer.Localize("Enumeration Error"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    var uiDatabaseObjects = (UIDatabaseObjects)e.Result;
                    // The detached tree built by DoWork is attached to the TreeView here, on the
                    // UI thread.
                    treeViewObjects.Nodes.Add(uiDatabaseObjects.FirstLevelObjects);
                    ObjectTreeLogic.CaptureChildren(uiDatabaseObjects.FirstLevelObjects);
                    //Clearing the filter rebuilds the tree and needs its events suppressed so
                    //it doesn't check and overwrite the restored selection below.
                    textBoxFilter.TextChanged -= textBoxFilter_TextChanged;
                    textBoxFilter.Clear();
                    textBoxFilter.TextChanged += textBoxFilter_TextChanged;
                    // Restores the selection remembered for the server and database in
                    // connectionInfo, after the filter is cleared so the restored checks are not
                    // replaced.
                    RestoreRememberedSelection();

                    // Queries the version again. Below major version 10 the Detect dependencies
                    // box is forced off and disabled; otherwise it is turned on, overriding the
                    // value loaded from settings. ApplyOptions changes that box only while it is
                    // enabled.
                    if (Helpers.GetSQLServerVersion(connectionInfo.ConnectionString).Major < 10)
                    {
                        checkBoxDetectDependencies.Checked = false;
                        checkBoxDetectDependencies.Enabled = false;
                    }
                    else
                    {
                        checkBoxDetectDependencies.Checked = true;
                        checkBoxDetectDependencies.Enabled = true;
                    }
                }
            }

            // Runs on both the success and the error path. Closing the dialog ends the ShowDialog
            // call that PopulateObjects is blocked in.
            progressForm!.Close();
        }

        /// <summary>
        /// Checks the selection and destination in order and returns at the first failure. It then
        /// settles the destination path and the delete-first flag, saves settings and the
        /// remembered selection, builds the options from the controls plus one entry per selected
        /// node, and runs FormGenerate modally.
        /// </summary>
        private void buttonGenerate_Click(object sender, EventArgs e)
        {
            #region Preflight Checks.

            // Only real objects with at least one export flag count. Folder and database nodes are
            // Folder and are always ignored.
            var selectedNodes = AllNodes()
                .Where(o => o.Type != BasicSQLObjectType.Folder && (o.ExportSchema || o.ExportData || o.ExportCSharpModels))
                .ToList();

            // Nothing is generated when no real object has any export flag, even if folders are
            // checked.
            if (selectedNodes.Count == 0)
            {
                MessageBox.Show(StaticLocalizer.Localize("No objects have been selected for schema or data export."), StaticLocalizer.Localize("No Selected Objects"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            // C# model export is allowed only in individual-file mode. Any non-folder node flagged
            // for models blocks generation to a single file.
            if (AllNodes()
                .Count(o => o.Type != BasicSQLObjectType.Folder && o.ExportCSharpModels) > 0 && !radioButtonScriptToIndividualFiles.Checked)
            {
                MessageBox.Show(StaticLocalizer.Localize("You cannot export C# models to a single file. Deselect \"Script to Individual Files\" on the output tab."), StaticLocalizer.Localize("Invalid Selection"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            // Each mode requires its own path: a folder in individual-file mode, a file in
            // single-file mode.
            if (radioButtonScriptToIndividualFiles.Checked && string.IsNullOrEmpty(textBoxOutputDirectory.Text))
            {
                MessageBox.Show(StaticLocalizer.Localize("You must select an output folder if you are scripting to individual files."), StaticLocalizer.Localize("Invalid Selection"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (radioButtonScriptToSingleFile.Checked && string.IsNullOrEmpty(textBoxOutputFile.Text))
            {
                MessageBox.Show(StaticLocalizer.Localize("You must select an output file if you are scripting to a single file."), StaticLocalizer.Localize("Invalid Selection"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            #endregion

            string destination = string.Empty;

            // Becomes true only when the user answers Yes to the clean-directory prompt below.
            bool deleteExistingFiles = false;

            #region Get Destination.

            if (!radioButtonScriptToIndividualFiles.Checked)
            {
                // The overwrite prompt defaults to No (Button2), so pressing Enter cancels the
                // run. A file that does not exist yet is not asked about.
                if (File.Exists(textBoxOutputFile.Text) && MessageBox.Show(StaticLocalizer.Localize("Overwrite existing file?"), StaticLocalizer.Localize("Confirm Overwrite"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                {
                    return;
                }

                destination = textBoxOutputFile.Text;
            }
            else
            {
                try
                {
                    // Creates a missing output folder. Any failure, such as an invalid path or
                    // denied access, shows a message and aborts.
                    if (!Directory.Exists(textBoxOutputDirectory.Text))
                    {
                        Directory.CreateDirectory(textBoxOutputDirectory.Text);
                    }
                }
                catch
                {
                    MessageBox.Show(StaticLocalizer.Localize("The specified destination directory does not exist and was unable to be created."), StaticLocalizer.Localize("Information Required"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The prompt appears when the folder holds any *.sql or *.cs file. Yes deletes
                // them before processing, No keeps them, and Cancel (or closing the prompt)
                // aborts. The default button is No.
                if (!Utility.IsDirectoryEmpty(textBoxOutputDirectory.Text, "*.sql") || !Utility.IsDirectoryEmpty(textBoxOutputDirectory.Text, "*.cs"))
                {
                    var response = MessageBox.Show(StaticLocalizer.Localize("The selected directory contains sql/cs files. Would you like to automatically delete these files before processing?"), StaticLocalizer.Localize("Clean Destination Directory?"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    if (response == DialogResult.Yes)
                    {
                        deleteExistingFiles = true;
                    }
                    else if (response == DialogResult.No)
                    {
                        deleteExistingFiles = false;
                    }
                    else
                    {
                        return;
                    }
                }

                destination = textBoxOutputDirectory.Text;
            }

            #endregion

            #region Verify Destination.

            // File.GetAttributes throws for a path that does not exist, which is normal for a new
            // single output file. The empty catch lets that case through; only an existing path of
            // the wrong kind stops generation.
            try
            {
                FileAttributes attr = File.GetAttributes(destination);

                if (radioButtonScriptToIndividualFiles.Checked && !attr.HasFlag(FileAttributes.Directory))
                {
                    MessageBox.Show(StaticLocalizer.Localize("When \"Script to Individual Files\" is selected, you must specify a destination directory. Currently, the destination points to a file."), StaticLocalizer.Localize("Information Required"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (!radioButtonScriptToIndividualFiles.Checked && attr.HasFlag(FileAttributes.Directory))
                {
                    MessageBox.Show(StaticLocalizer.Localize("When \"Script to Individual Files\" is NOT selected, you must specify a destination file. Currently, the destination points to a directory."), StaticLocalizer.Localize("Information Required"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            catch
            {
            }
            #endregion

            // Disabled while the generate dialog is open and enabled again after it closes.
            buttonGenerate.Enabled = false;

            // Settings and the remembered selection are saved before generation starts, so they
            // are kept whatever the outcome of the run.
            SaveSettings();
            SaveRememberedSelection();

            var generationOptions = BuildGenerationOptions(destination, deleteExistingFiles);
            // Each selected node becomes one ObjectSelection carrying its name, schema, type and
            // all four flags. Folder nodes never appear because selectedNodes excludes them.
            foreach (var node in selectedNodes)
            {
                generationOptions.ObjectSelections.Add(new ObjectSelection
                {
                    Name = node.Name,
                    Schema = node.Schema,
                    ExportData = node.ExportData,
                    ExportSchema = node.ExportSchema,
                    ExportCSharpModels = node.ExportCSharpModels,
                    DoNotUpdateExistingData = node.DoNotUpdateExistingData,
                    Type = node.Type
                });
            }

            using (var dlgGenerate = new FormGenerate(generationOptions))
            {
                dlgGenerate.ShowDialog();
            }

            buttonGenerate.Enabled = true;
        }

        /// <summary>
        /// Every node in the tree, including nested object type folders, in document order.
        /// </summary>
        private List<ObjectTreeNode> AllNodes() => ObjectTreeLogic.Enumerate(treeViewObjects.Nodes.Cast<TreeNode>().ToList()).ToList();

        /// <summary>
        /// Maps the checked selection-mode radio to an option. When none is checked it falls back
        /// to ExportSchema, which matches the mode the constructor selects.
        /// </summary>
        private ObjectTreeNodeOption CurrentOption
        {
            get
            {
                if (radioButtonExportData.Checked) { return ObjectTreeNodeOption.ExportData; }
                if (radioButtonDataAndSchema.Checked) { return ObjectTreeNodeOption.DataAndSchema; }
                if (radioButtonDoNotUpdateExistingData.Checked) { return ObjectTreeNodeOption.DoNotUpdateExistingData; }
                if (radioButtonExportCSharpModels.Checked) { return ObjectTreeNodeOption.ExportCSharpModels; }
                return ObjectTreeNodeOption.ExportSchema;
            }
        }

        /// <summary>
        /// Re-checks the tree for a newly chosen mode, with AfterCheck muted. Errors are logged
        /// rather than shown, so a failed restore leaves the tree as it was partly updated and the
        /// form running.
        /// </summary>
        private void CheckSelectedModeNodes(TreeNodeCollection nodes, ObjectTreeNodeOption option)
        {
            //AfterCheck must not react to the checks made here.
            selectionModeChanging = true;
            try
            {
                ObjectTreeLogic.RestoreMode(nodes.Cast<TreeNode>().ToList(), option);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to restore the selection for the selected mode.", ex);
            }
            finally
            {
                selectionModeChanging = false;
            }
        }

        private void FormMain_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than in the constructor, so the main window is already on
            // screen when the connection dialog opens. The return value is ignored; a cancel
            // leaves Generate disabled.
            SetupConnection();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Options and the current database's selection are saved on every close, including
            // after a cancelled connection. SaveRememberedSelection does nothing when there is no
            // connection or tree.
            SaveSettings();
            SaveRememberedSelection();
        }

        private void treeViewObjects_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A nested AfterCheck, raised by the changes this handler makes, returns at once.
            if (inAfterCheck)
            {
                return;
            }
            try
            {

                // Set before the selectionModeChanging check so the finally block resets it on
                // every path.
                inAfterCheck = true;
                //While the selection is being restored, AfterCheck is handled explicitly for
                //every node by the routine doing the work.
                if (selectionModeChanging)
                {
                    return;
                }

                var node = (ObjectTreeNode)e.Node!;

                var option = CurrentOption;

                //e.Action is Unknown when the check status is set in code, for example as
                //part of a selection mode change.
                if (e.Action != TreeViewAction.Unknown)
                {
                    ObjectTreeLogic.SetChildrenChecked(node, node.Checked, option);
                }

                // Updates the node's export flags for the current mode from its new check state.
                ObjectTreeLogic.Apply(node, option);
            }
            finally
            {
                inAfterCheck = false;
            }
        }

        private void comboBoxDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the selection changes SetupConnection makes while it fills the list.
            if (loadingDatabaseList)
                return;

            string selectedDatabase = comboBoxDatabases.Text;
            // Text is empty when nothing is selected, which skips the reload.
            if (selectedDatabase != string.Empty && selectedDatabase != null)
            {
                // Changes the shared connection in place, so the title, later enumerations and the
                // remembered-selection path all follow the new database. The selection on the
                // database being left is not written here; that happens only on Generate and on
                // close.
                connectionInfo.DatabaseName = selectedDatabase;
                PopulateObjects();
            }
        }

        /// <summary>
        /// Used by the context-menu check and uncheck items. A null node, for example when nothing
        /// is loaded, is ignored.
        /// </summary>
        private void SetNodeChecked(TreeNode? node, bool isChecked)
        {
            if (node == null)
            {
                return;
            }

            node.Checked = isChecked;

            //AfterCheck does not fire from a programmatic check. Apply the relationship
            //rules explicitly, both to the node itself and to the parents and children
            //touched by its propagation.
            ObjectTreeLogic.Apply((ObjectTreeNode)node, CurrentOption);

            // Children are updated here because AfterCheck spreads a check to children only for
            // user actions, and a Checked value set in code is reported with Action Unknown.
            ObjectTreeLogic.SetChildrenChecked(node, isChecked, CurrentOption);
        }

        /// <summary>
        /// Builds a generation options object from the controls on the form.
        /// </summary>
        private GenerationOptions BuildGenerationOptions(string destinationPath, bool deleteExistingFiles)
        {
            // The nested initializers without "new" assign into the DestinationOptions and
            // SQLScriptingOptions instances that GenerationOptions already holds. When there is no
            // connection yet, for example on a close before connecting, an empty
            // SQLConnectionAttributes is used.
            var generationOptions = new GenerationOptions
            {
                ConnectionInfo = connectionInfo ?? new SQLConnectionAttributes(),
                DestinationOptions =
                {
                    DestinationPath = destinationPath,
                    ScriptToIndividualFiles = radioButtonScriptToIndividualFiles.Checked,
                    PrependSequentialNumber = checkBoxPrependSequentialNumber.Checked,
                    DeleteExistingFiles = deleteExistingFiles,
                    RollupTableArtifacts = checkBoxRollupTableArtifacts.Checked,
                    PrependSchemaName = checkBoxPrependSchemaName.Checked,
                    AppendObjectType = checkBoxAppendObjectType.Checked,
                    DoNotOverwriteExistingFiles = checkBoxDoNotOverwriteExistingFiles.Checked
                },
                SQLScriptingOptions =
                {
                    IncludeIfNotExists = checkBoxIncludeIfNotExists.Checked,
                    DependencyHeuristics = checkBoxDependencyHeuristics.Checked,
                    DetectDependencies = checkBoxDetectDependencies.Checked,
                    IncludeIndexOptions = checkBoxIncludeIndexOptions.Checked,
                    IncludeSetOptions = checkBoxIncludeSETOptions.Checked,
                    IncludeNoCount = checkBoxIncludeNocount.Checked,
                    UseIdentityInsert = checkBoxUseIdentityInsert.Checked
                }
            };

            // Empty or non-numeric text such as "abc" falls back to 25000. A parsed value of 0 or
            // below is passed on unchanged; ApplyOptions later shows such a value as 25000.
            if (!int.TryParse(textBoxMaxDataRowsPerFile.Text, out int maxDataRows))
            {
                maxDataRows = 25000;
            }
            generationOptions.SQLScriptingOptions.MaxDataRowsPerFile = maxDataRows;

            // Each script-type box maps one to one onto the ScriptTypes flag of the same meaning.
            generationOptions.ScriptTypes.ScriptData = checkBoxScriptData.Checked;
            generationOptions.ScriptTypes.ScriptForeignKeys = checkBoxScriptForeignKeys.Checked;
            generationOptions.ScriptTypes.ScriptFunctions = checkBoxScriptFunctions.Checked;
            generationOptions.ScriptTypes.ScriptIndexes = checkBoxScriptIndexes.Checked;
            generationOptions.ScriptTypes.ScriptProcedures = checkBoxScriptProcedures.Checked;
            generationOptions.ScriptTypes.ScriptCheckConstraints = checkBoxScriptCheckConstraints.Checked;
            generationOptions.ScriptTypes.ScriptStatistics = checkBoxScriptStatistics.Checked;
            generationOptions.ScriptTypes.ScriptTables = checkBoxScriptTables.Checked;
            generationOptions.ScriptTypes.ScriptTriggers = checkBoxScriptTriggers.Checked;
            generationOptions.ScriptTypes.ScriptViews = checkBoxScriptViews.Checked;
            generationOptions.ScriptTypes.ScriptSchemas = checkBoxScriptSchemas.Checked;
            generationOptions.ScriptTypes.ScriptUserDefinedTypes = checkBoxScriptUserDefinedTypes.Checked;
            generationOptions.ScriptTypes.ScriptXMLSchemaCollections = checkBoxScriptXMLSchemaCollections.Checked;
            generationOptions.ScriptTypes.ScriptUsers = checkBoxScriptUsers.Checked;
            generationOptions.ScriptTypes.ScriptSequences = checkBoxScriptSequences.Checked;
            generationOptions.ScriptTypes.ScriptCSharpModels = checkBoxScriptCSharpModels.Checked;
            generationOptions.ScriptTypes.ScriptEdgeConstraints = checkBoxScriptEdgeConstraints.Checked;
            generationOptions.ScriptTypes.ScriptExtendedProperties = checkBoxScriptExtendedProperties.Checked;
            generationOptions.ScriptTypes.ScriptFullTextIndexes = checkBoxScriptFullTextIndexes.Checked;

            generationOptions.CodeScriptingOptions.IncludeDataContractAnnotation = checkBoxIncludeDataContractAnnotation.Checked;
            generationOptions.CodeScriptingOptions.IncludeDataMemberAnnotation = checkBoxIncludeDataMemberAnnotation.Checked;
            generationOptions.CodeScriptingOptions.IncludeJsonPropertyAnnotations = checkBoxIncludeJsonPropertyAnnotations.Checked;
            // Both radio states are written, and only one of the two can be checked, so exactly
            // one of the two flags is true whenever either radio is checked.
            generationOptions.CodeScriptingOptions.ScriptBasicPropertyConstructs = radioButtonScriptBasicPropertyConstructs.Checked;
            generationOptions.CodeScriptingOptions.ScriptFullPropertyConstructs = radioButtonScriptFullPropertyConstructs.Checked;
            generationOptions.CodeScriptingOptions.IncludeRaisePropertyChanged = checkBoxIncludeRaisePropertyChanged.Checked;
            generationOptions.CodeScriptingOptions.IncludeValidateProperty = checkBoxIncludeValidateProperty.Checked;

            return generationOptions;
        }

        /// <summary>
        /// The root node of the object tree, which holds the database node.
        /// </summary>
        private TreeNode? TreeRoot => treeViewObjects.Nodes.Count > 0 ? treeViewObjects.Nodes[0] : null;

        /// <summary>
        /// Applies the filter to the tree.
        /// </summary>
        private void ApplyTreeFilter()
        {
            // Does nothing until a tree has been loaded.
            if (TreeRoot is not ObjectTreeNode root)
            {
                return;
            }

            // AfterCheck is muted because filtering may change node state. BeginUpdate stops the
            // tree from repainting after every node change; EndUpdate in the finally block means
            // an error cannot leave the tree frozen.
            selectionModeChanging = true;
            treeViewObjects.BeginUpdate();
            try
            {
                ObjectTreeLogic.ApplyFilter(root, textBoxFilter.Text);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to filter the object tree.", ex);
            }
            finally
            {
                treeViewObjects.EndUpdate();
                selectionModeChanging = false;
            }
        }

        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            // The filter is applied again on every text change, including the Clear done by
            // Escape.
            ApplyTreeFilter();
        }



        /// <summary>
        /// Handles the tree keyboard shortcuts.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+F switches to the Objects tab and selects the filter text. Returning true
            // consumes the key so no control also handles it.
            if (keyData == (Keys.Control | Keys.F))
            {
                tabControl1.SelectedTab = tabPageObjects;
                textBoxFilter.Focus();
                textBoxFilter.SelectAll();
                return true;
            }

            // Escape clears the filter only while the filter box has focus and contains text. In
            // every other case it falls through to the base handling.
            if (keyData == Keys.Escape && textBoxFilter.Focused && textBoxFilter.Text.Length > 0)
            {
                textBoxFilter.Clear();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void treeViewObjects_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //Select the node under the cursor so the operations in the context menu don't act on the wrong node.
            if (e.Button == MouseButtons.Right)
            {
                // Only right-clicks change the selection. A left-click keeps the default TreeView
                // behaviour.
                treeViewObjects.SelectedNode = e.Node;
            }
        }

        private void menuItemCheckShown_Click(object sender, EventArgs e)
        {
            // Acts on the right-clicked or selected node, falling back to the database node when
            // nothing is selected.
            SetNodeChecked(treeViewObjects.SelectedNode ?? TreeRoot, true);
        }

        private void menuItemUncheckShown_Click(object sender, EventArgs e)
        {
            SetNodeChecked(treeViewObjects.SelectedNode ?? TreeRoot, false);
        }

        private void menuItemExpandAll_Click(object sender, EventArgs e)
        {
            treeViewObjects.ExpandAll();
        }

        private void menuItemCollapseAll_Click(object sender, EventArgs e)
        {
            treeViewObjects.CollapseAll();
            // Collapsing everything would hide the folders, so the root is expanded again to keep
            // the object-type folders in view.
            TreeRoot?.Expand();
        }

        #region Profiles.

        /// <summary>
        /// A property, so the filter text is localized again each time a dialog is opened and
        /// follows a language change.
        /// </summary>
        private static string ProfileFilter =>
            $"{StaticLocalizer.Localize("Profiles")} (*.yaml;*.yml;*.json)|*.yaml;*.yml;*.json|{StaticLocalizer.Localize("All files")} (*.*)|*.*";

        private void menuItemOpenLogFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // Creating the folder first, which does nothing if it exists, gives the shell a
                // folder to open. UseShellExecute must be true for a folder path to open in the
                // shell.
                Directory.CreateDirectory(Log.Directory);
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Log.Directory) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                Log.Error("Unable to open the log folder.", ex);
                MessageBox.Show(StaticLocalizer.Localize("Unable to open the log folder:\r\n{0}", Log.Directory), StaticLocalizer.Localize("Log Folder"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void menuItemSaveProfile_Click(object sender, EventArgs e)
        {
            using var dlgSave = new SaveFileDialog
            {
                Filter = ProfileFilter,
                DefaultExt = "yaml",
                AddExtension = true,
                Title = StaticLocalizer.Localize("Save Profile")
            };

            if (dlgSave.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // Only the path of the active mode is stored in the profile; the other text box is
                // left out.
                var destination = radioButtonScriptToIndividualFiles.Checked
                    ? textBoxOutputDirectory.Text : textBoxOutputFile.Text;

                //Deleting the existing files is a one-shot action, so it is never saved.
                var profile = BuildGenerationOptions(destination, false);

                // The tree's selections are added after the control options.
                profile.ObjectSelections.AddRange(
                    ObjectTreeLogic.ToSelections(treeViewObjects.Nodes.Cast<TreeNode>().ToList(), false));

                GenerationProfile.Save(profile, dlgSave.FileName);
                Log.Info($"Saved profile {dlgSave.FileName}.");
            }
            catch (Exception ex)
            {
                Log.Error($"Unable to save profile {dlgSave.FileName}.", ex);
                MessageBox.Show(StaticLocalizer.Localize("The profile could not be saved:\r\n{0}", ex.Message), StaticLocalizer.Localize("Save Profile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void menuItemOpenProfile_Click(object sender, EventArgs e)
        {
            using var dlgOpen = new OpenFileDialog
            {
                Filter = ProfileFilter,
                Title = StaticLocalizer.Localize("Open Profile")
            };

            if (dlgOpen.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // The options are applied even without a connection. The selections are applied
                // only when a tree is loaded.
                var profile = GenerationProfile.Load(dlgOpen.FileName);

                ApplyOptions(profile);

                if (TreeRoot != null)
                {
                    ApplyProfileSelections(profile);
                }

                Log.Info($"Opened profile {dlgOpen.FileName}.");

                //A profile from another server or database is still applied: the options
                //do not depend on the database, and matching object names make the
                //selections meaningful there too. The user is told that the schemas were
                //saved elsewhere, since an object of the same name may not mean the same
                //thing.
                var profileServer = profile.ConnectionInfo?.ServerName;
                var profileDatabase = profile.ConnectionInfo?.DatabaseName;

                // Warns only when connected, when the profile names a server or a database, and
                // when either name differs, ignoring case. A profile for "SRV1"/"Sales" opened on
                // "srv1"/"Sales" gives no warning; opened on "srv1"/"Archive" it does. A profile
                // that names neither never warns.
                if (connectionInfo != null &&
                    (!string.IsNullOrEmpty(profileServer) || !string.IsNullOrEmpty(profileDatabase)) &&
                    (!string.Equals(profileServer ?? string.Empty, connectionInfo.ServerName ?? string.Empty, StringComparison.OrdinalIgnoreCase) ||
                     !string.Equals(profileDatabase ?? string.Empty, connectionInfo.DatabaseName ?? string.Empty, StringComparison.OrdinalIgnoreCase)))
                {
                    MessageBox.Show(StaticLocalizer.Localize(
                        "This profile was saved for {0}:{1}, but you are connected to {2}:{3}.\r\n\r\nIts options were applied, and its selections were applied to the objects with matching names.",
                        profileServer!, profileDatabase!, connectionInfo.ServerName!, connectionInfo.DatabaseName!),
                        StaticLocalizer.Localize("Open Profile"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Log.Error($"Unable to open profile {dlgOpen.FileName}.", ex);
                MessageBox.Show(StaticLocalizer.Localize("The profile could not be opened:\r\n{0}", ex.Message), StaticLocalizer.Localize("Open Profile"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Applies a profile's selections to the tree under the option that is currently selected.
        /// </summary>
        private void ApplyProfileSelections(GenerationOptions profile)
        {
            // Mutes AfterCheck while the profile's checks are set, and clears the flag even when
            // applying throws. There is no catch here, so errors reach the caller: opening a
            // profile shows them, and restoring a remembered selection logs them.
            selectionModeChanging = true;
            try
            {
                ObjectTreeLogic.ApplyProfile(treeViewObjects.Nodes.Cast<TreeNode>().ToList(), profile, CurrentOption);
            }
            finally
            {
                selectionModeChanging = false;
            }
        }

        /// <summary>
        /// The file where the selection made on the previous run on the current database is remembered.
        /// </summary>
        private string RememberedSelectionPath()
        {
            // Replaces each character that is invalid in a file name with '_'. A server named
            // "HOST\INSTANCE" gives the folder "HOST_INSTANCE" because the backslash is invalid.
            string Clean(string value)
            {
                foreach (char invalid in Path.GetInvalidFileNameChars())
                {
                    value = value.Replace(invalid, '_');
                }
                return value;
            }

            // Builds one folder per server under the user's roaming application data and one YAML
            // file per database. connectionInfo must be set; both callers reach this only after a
            // connection exists.
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "TorreLia Technologies", "SQL Script Generator", "Selections",
                Clean(connectionInfo.ServerName ?? string.Empty),
                $"{Clean(connectionInfo.DatabaseName ?? string.Empty)}.yaml");
        }

        /// <summary>
        /// Remembers the selection on the current database, so it is still set the next
        /// time the same database is opened.
        /// </summary>
        private void SaveRememberedSelection()
        {
            // Without a connection or a loaded tree there is no database to key the file on and
            // nothing to record.
            if (connectionInfo == null || TreeRoot == null)
            {
                return;
            }

            try
            {
                // A fresh GenerationOptions that carries only the object selections; all the other
                // options keep their defaults.
                var profile = new GenerationOptions();
                profile.ObjectSelections.AddRange(
                    ObjectTreeLogic.ToSelections(treeViewObjects.Nodes.Cast<TreeNode>().ToList(), false));

                GenerationProfile.Save(profile, RememberedSelectionPath());
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failed write never interrupts closing or
                // generating.
                Log.Error("Unable to remember the object selection.", ex);
            }
        }

        /// <summary>
        /// Restores on open the selection made on this database on a previous run.
        /// </summary>
        private void RestoreRememberedSelection()
        {
            try
            {
                string path = RememberedSelectionPath();
                // A missing file means this database has no remembered selection yet, and the tree
                // stays as loaded.
                if (File.Exists(path))
                {
                    ApplyProfileSelections(GenerationProfile.Load(path));
                }
            }
            catch (Exception ex)
            {
                // A corrupt or unreadable file is logged and otherwise ignored, leaving the tree
                // unchecked.
                Log.Error("Unable to restore the remembered object selection.", ex);
            }
        }

        /// <summary>
        /// Applies generation options, as loaded from a profile or from the settings file,
        /// to the controls on the form.
        /// </summary>
        private void ApplyOptions(GenerationOptions options)
        {
            var destination = options.DestinationOptions;
            // Both radios are set explicitly, so the pair is consistent even when the Checked
            // value does not change and no CheckedChanged fires. The handler is then called
            // directly, since it fires only for the first radio, before the second is set.
            radioButtonScriptToIndividualFiles.Checked = destination.ScriptToIndividualFiles;
            radioButtonScriptToSingleFile.Checked = !destination.ScriptToIndividualFiles;
            radioButtonScriptToIndividualFiles_CheckedChanged(null!, null!);
            // An empty path leaves both text boxes alone. Otherwise only the box for the stored
            // mode is filled.
            if (!string.IsNullOrEmpty(destination.DestinationPath))
            {
                if (destination.ScriptToIndividualFiles)
                {
                    textBoxOutputDirectory.Text = destination.DestinationPath;
                }
                else
                {
                    textBoxOutputFile.Text = destination.DestinationPath;
                }
            }
            checkBoxPrependSequentialNumber.Checked = destination.PrependSequentialNumber;
            checkBoxRollupTableArtifacts.Checked = destination.RollupTableArtifacts;
            checkBoxPrependSchemaName.Checked = destination.PrependSchemaName;
            checkBoxAppendObjectType.Checked = destination.AppendObjectType;
            checkBoxDoNotOverwriteExistingFiles.Checked = destination.DoNotOverwriteExistingFiles;

            var sqlOptions = options.SQLScriptingOptions;
            checkBoxIncludeIfNotExists.Checked = sqlOptions.IncludeIfNotExists;
            checkBoxDependencyHeuristics.Checked = sqlOptions.DependencyHeuristics;
            // While the Detect dependencies box is disabled, it keeps the forced-off state set for
            // servers below major version 10.
            if (checkBoxDetectDependencies.Enabled)
            {
                checkBoxDetectDependencies.Checked = sqlOptions.DetectDependencies;
            }
            checkBoxIncludeIndexOptions.Checked = sqlOptions.IncludeIndexOptions;
            checkBoxIncludeSETOptions.Checked = sqlOptions.IncludeSetOptions;
            checkBoxIncludeNocount.Checked = sqlOptions.IncludeNoCount;
            checkBoxUseIdentityInsert.Checked = sqlOptions.UseIdentityInsert;
            // A stored 0 is shown as "25000", and a stored 10000 as "10000".
            textBoxMaxDataRowsPerFile.Text =
                (sqlOptions.MaxDataRowsPerFile > 0 ? sqlOptions.MaxDataRowsPerFile : 25000).ToString();

            var scriptTypes = options.ScriptTypes;
            checkBoxScriptData.Checked = scriptTypes.ScriptData;
            checkBoxScriptForeignKeys.Checked = scriptTypes.ScriptForeignKeys;
            checkBoxScriptFunctions.Checked = scriptTypes.ScriptFunctions;
            checkBoxScriptIndexes.Checked = scriptTypes.ScriptIndexes;
            checkBoxScriptProcedures.Checked = scriptTypes.ScriptProcedures;
            checkBoxScriptCheckConstraints.Checked = scriptTypes.ScriptCheckConstraints;
            checkBoxScriptStatistics.Checked = scriptTypes.ScriptStatistics;
            // When this value changes, the Tables handler forces all eight table-dependency boxes
            // to match it. Boxes assigned after this line take their stored values again; the ones
            // assigned above keep what the handler set, so changing the order changes the result.
            checkBoxScriptTables.Checked = scriptTypes.ScriptTables;
            checkBoxScriptTriggers.Checked = scriptTypes.ScriptTriggers;
            checkBoxScriptViews.Checked = scriptTypes.ScriptViews;
            checkBoxScriptSchemas.Checked = scriptTypes.ScriptSchemas;
            checkBoxScriptUserDefinedTypes.Checked = scriptTypes.ScriptUserDefinedTypes;
            checkBoxScriptXMLSchemaCollections.Checked = scriptTypes.ScriptXMLSchemaCollections;
            checkBoxScriptUsers.Checked = scriptTypes.ScriptUsers;
            checkBoxScriptSequences.Checked = scriptTypes.ScriptSequences;
            checkBoxScriptCSharpModels.Checked = scriptTypes.ScriptCSharpModels;
            checkBoxScriptEdgeConstraints.Checked = scriptTypes.ScriptEdgeConstraints;
            checkBoxScriptExtendedProperties.Checked = scriptTypes.ScriptExtendedProperties;
            checkBoxScriptFullTextIndexes.Checked = scriptTypes.ScriptFullTextIndexes;

            var codeOptions = options.CodeScriptingOptions;
            // Both property-construct radios share one handler. When a change fires it, the
            // handler sets the two extra boxes to the full-construct state; they then get their
            // stored values only when full constructs are selected.
            radioButtonScriptFullPropertyConstructs.Checked = codeOptions.ScriptFullPropertyConstructs;
            radioButtonScriptBasicPropertyConstructs.Checked = !codeOptions.ScriptFullPropertyConstructs;
            checkBoxIncludeDataContractAnnotation.Checked = codeOptions.IncludeDataContractAnnotation;
            checkBoxIncludeDataMemberAnnotation.Checked = codeOptions.IncludeDataMemberAnnotation;
            checkBoxIncludeJsonPropertyAnnotations.Checked = codeOptions.IncludeJsonPropertyAnnotations;
            if (codeOptions.ScriptFullPropertyConstructs)
            {
                checkBoxIncludeRaisePropertyChanged.Checked = codeOptions.IncludeRaisePropertyChanged;
                checkBoxIncludeValidateProperty.Checked = codeOptions.IncludeValidateProperty;
            }
        }

        private void LoadSettings()
        {
            try
            {
                // The four option groups from the settings are applied through the same path as a
                // profile, with no connection or selections.
                var settings = AppSettings.Load();
                ApplyOptions(new GenerationOptions
                {
                    SQLScriptingOptions = settings.SQLScriptingOptions,
                    DestinationOptions = settings.DestinationOptions,
                    ScriptTypes = settings.ScriptTypes,
                    CodeScriptingOptions = settings.CodeScriptingOptions
                });
                // The two stored paths are set separately after ApplyOptions, so each text box
                // gets its own saved path whatever DestinationPath held.
                textBoxOutputDirectory.Text = settings.DestinationDirectory ?? string.Empty;
                textBoxOutputFile.Text = settings.DestinationFile ?? string.Empty;
            }
            catch (Exception ex)
            {
                Log.Error("Unable to load the saved settings.", ex);
            }

            // Runs even if loading failed, so the enabled state of the destination controls always
            // matches the radios.
            radioButtonScriptToIndividualFiles_CheckedChanged(null!, null!);
        }

        private void SaveSettings()
        {
            try
            {
                // The existing settings are loaded first and only these sections are replaced, so
                // any other values in the file are kept.
                var settings = AppSettings.Load();
                //The destination paths are kept apart on purpose, so switching the scripting
                //mode does not move one path into the other field.
                var options = BuildGenerationOptions(string.Empty, false);
                settings.SQLScriptingOptions = options.SQLScriptingOptions;
                settings.DestinationOptions = options.DestinationOptions;
                settings.ScriptTypes = options.ScriptTypes;
                settings.CodeScriptingOptions = options.CodeScriptingOptions;
                settings.DestinationDirectory = textBoxOutputDirectory.Text;
                settings.DestinationFile = textBoxOutputFile.Text;
                settings.Save();
            }
            catch (Exception ex)
            {
                Log.Error("Unable to save the settings.", ex);
            }
        }

        #endregion
        private void radioButtonExportSchema_CheckedChanged(object sender, EventArgs args)
        {
            // CheckedChanged fires for both the radio being cleared and the one being checked;
            // only the newly checked radio restores the tree.
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            CheckSelectedModeNodes(treeViewObjects.Nodes, ObjectTreeNodeOption.ExportSchema);
        }

        private void radioButtonExportData_CheckedChanged(object sender, EventArgs args)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            CheckSelectedModeNodes(treeViewObjects.Nodes, ObjectTreeNodeOption.ExportData);
        }

        private void radioButtonDataAndSchema_CheckedChanged(object sender, EventArgs args)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            CheckSelectedModeNodes(treeViewObjects.Nodes, ObjectTreeNodeOption.DataAndSchema);
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            selectionModeChanging = true;
            try
            {
                // Clears the selection for the current mode with AfterCheck muted. Errors are
                // logged only.
                ObjectTreeLogic.ClearAll(treeViewObjects.Nodes.Cast<TreeNode>().ToList(), CurrentOption);
            }
            catch (Exception ex)
            {
                Log.Error("Unable to clear the selection.", ex);
            }
            finally
            {
                selectionModeChanging = false;
            }
        }

        private void radioButtonDoNotUpdateExistingData_CheckedChanged(object sender, EventArgs args)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            CheckSelectedModeNodes(treeViewObjects.Nodes, ObjectTreeNodeOption.DoNotUpdateExistingData);
        }
        private void radioButtonExportCSharpModels_CheckedChanged(object sender, EventArgs args)
        {
            if (!((RadioButton)sender).Checked)
            {
                return;
            }

            CheckSelectedModeNodes(treeViewObjects.Nodes, ObjectTreeNodeOption.ExportCSharpModels);
        }

        private void radioButtonScriptFullPropertyConstructs_CheckedChanged(object sender, EventArgs args)
        {
            // Enables the two extra boxes only for full constructs and sets their Checked to the
            // same value. Switching to basic therefore unchecks them, and switching to full checks
            // both.
            checkBoxIncludeRaisePropertyChanged.Enabled = radioButtonScriptFullPropertyConstructs.Checked;
            checkBoxIncludeValidateProperty.Enabled = radioButtonScriptFullPropertyConstructs.Checked;
            checkBoxIncludeRaisePropertyChanged.Checked = radioButtonScriptFullPropertyConstructs.Checked;
            checkBoxIncludeValidateProperty.Checked = radioButtonScriptFullPropertyConstructs.Checked;
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            // The last argument is a predicate over each assembly's version info. It lower-cases
            // the company name and tests it for either of two fixed substrings.
            using var dlgAbout = new FormAbout("SQL Script Generator", this.Icon, Resource.Logo128, false, null,
                (assemblyName, vi) => vi.CompanyName?.ToLower()?.Contains("velnorel") == true || vi.CompanyName?.ToLower()?.Contains("welmetia") == true);
            dlgAbout.SetLinkURL("www.TorreLia.com", "https://TorreLia.com");
            dlgAbout.ShowDialog();
        }

        private void menuItemChange_Click(object sender, EventArgs e)
        {
            // Runs the same connection flow as at startup; the current connection and tree stay as
            // they are if the dialog is cancelled.
            SetupConnection();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonBrowseOutputFolder_Click(object sender, EventArgs e)
        {
            try
            {
                using var dlgFolder = new FolderBrowserDialog();
                // The dialog opens at the current output folder, and OK replaces the text box
                // value. Any error is shown in a plain message box.
                dlgFolder.SelectedPath = textBoxOutputDirectory.Text;
                dlgFolder.ShowNewFolderButton = true;
                dlgFolder.Description = StaticLocalizer.Localize("Select the directory where the generated scripts will be placed.");

                if (dlgFolder.ShowDialog() == DialogResult.OK)
                {
                    textBoxOutputDirectory.Text = dlgFolder.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(StaticLocalizer.Localize("Exception: {0}", ex.Message));
            }
        }

        private void buttonBrowseOutputFile_Click(object sender, EventArgs e)
        {
            try
            {
                using var dlgSave = new SaveFileDialog();
                dlgSave.Filter = $"{StaticLocalizer.Localize("SQL Scripts")}|*.sql|{StaticLocalizer.Localize("Text Files")}|*.txt|{StaticLocalizer.Localize("All Files")}|*.*";
                dlgSave.Title = StaticLocalizer.Localize("Save script as");
                // The folder must exist but the file need not, so a new output file name can be
                // chosen.
                dlgSave.CheckPathExists = true;
                dlgSave.CheckFileExists = false;
                dlgSave.FileName = textBoxOutputFile.Text;

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    textBoxOutputFile.Text = dlgSave.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(StaticLocalizer.Localize("Exception: {0}", ex.Message));
            }
        }

        private void radioButtonScriptToIndividualFiles_CheckedChanged(object sender, EventArgs e)
        {
            // Each group of controls follows its own radio. It is also called directly with null
            // arguments from ApplyOptions and LoadSettings, which works because it reads neither
            // sender nor e.
            checkBoxRollupTableArtifacts.Enabled = radioButtonScriptToIndividualFiles.Checked;
            checkBoxPrependSchemaName.Enabled = radioButtonScriptToIndividualFiles.Checked;
            checkBoxPrependSequentialNumber.Enabled = radioButtonScriptToIndividualFiles.Checked;
            checkBoxAppendObjectType.Enabled = radioButtonScriptToIndividualFiles.Checked;
            textBoxOutputDirectory.Enabled = radioButtonScriptToIndividualFiles.Checked;
            labelOutputDirectory.Enabled = radioButtonScriptToIndividualFiles.Checked;
            buttonBrowseOutputFolder.Enabled = radioButtonScriptToIndividualFiles.Checked;
            groupBoxOutputDirectory.Enabled = radioButtonScriptToIndividualFiles.Checked;

            groupBoxScriptToSingleFile.Enabled = radioButtonScriptToSingleFile.Checked;
            labelScriptToSingleFile.Enabled = radioButtonScriptToSingleFile.Checked;
            textBoxOutputFile.Enabled = radioButtonScriptToSingleFile.Checked;
            buttonBrowseOutputFile.Enabled = radioButtonScriptToSingleFile.Checked;
        }

        private void checkBoxScriptTables_CheckedChanged(object sender, EventArgs args)
        {
            // The eight table-dependency boxes are enabled only while Tables is checked. Their
            // Checked state is then set to the Tables value, so checking Tables again re-checks
            // all eight even if some were unchecked before.
            checkBoxScriptCheckConstraints.Enabled = checkBoxScriptTables.Checked;
            checkBoxScriptForeignKeys.Enabled = checkBoxScriptTables.Checked;
            checkBoxScriptIndexes.Enabled = checkBoxScriptTables.Checked;
            checkBoxScriptStatistics.Enabled = checkBoxScriptTables.Checked;
            checkBoxScriptTriggers.Enabled = checkBoxScriptTables.Checked;
            checkBoxScriptEdgeConstraints.Enabled = checkBoxScriptTables.Checked;
            checkBoxScriptExtendedProperties.Enabled = checkBoxScriptTables.Checked;
            checkBoxScriptFullTextIndexes.Enabled = checkBoxScriptTables.Checked;

            checkBoxScriptCheckConstraints.Checked = checkBoxScriptTables.Checked;
            checkBoxScriptForeignKeys.Checked = checkBoxScriptTables.Checked;
            checkBoxScriptIndexes.Checked = checkBoxScriptTables.Checked;
            checkBoxScriptStatistics.Checked = checkBoxScriptTables.Checked;
            checkBoxScriptTriggers.Checked = checkBoxScriptTables.Checked;
            checkBoxScriptEdgeConstraints.Checked = checkBoxScriptTables.Checked;
            checkBoxScriptExtendedProperties.Checked = checkBoxScriptTables.Checked;
            checkBoxScriptFullTextIndexes.Checked = checkBoxScriptTables.Checked;
        }
    }
}
