/*
 * Lists a database's objects as flat schema, name and type records, each read with an embedded SQL
 * script over one open SqlConnection. Schemas and users load on every run; the other kinds load
 * only when their ScriptTypes switch is on, and the server's major version picks between query
 * variants for users and types. Progress messages go through a caller-supplied delegate before
 * each optional pass, and the default overload prints them to the console. The returned list has
 * the shape that GenerationProfile.ResolveSelections takes, and a query error ends the call with
 * an exception, so no partial list is returned.
 */
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using NTDLS.EmbeddedResource;
using ZALRANEX.Attributes;
using System;
using System.Collections.Generic;

namespace ZALRANEX
{
    public static class SchemaEnumeration
    {
        /// <summary>
        /// Progress sink. It receives one localized message before each optional pass and none for
        /// the schema and user passes.
        /// </summary>
        public delegate void WriteProgress(string message);

        /// <summary>
        /// Console convenience overload. It forwards to the delegate overload with
        /// GenericWriteProgress, so both overloads share one code path.
        /// </summary>
        public static List<DatabaseEnumerationObject> LoadSchema(GenerationOptions generationOptions)
        {
            return LoadSchema(generationOptions, GenericWriteProgress);
        }

        /// <summary>
        /// Default progress sink, matching WriteProgress, that writes each message as its own
        /// console line.
        /// </summary>
        private static void GenericWriteProgress(string message)
        {
            Console.WriteLine(message);
        }


        /// <summary>
        /// Works against the server named in the connection string. GetSQLServerVersion opens a
        /// second connection of its own before cn is opened, so both must be reachable. Passes run
        /// one after another on cn, and each appends to the same list.
        /// </summary>
        public static List<DatabaseEnumerationObject> LoadSchema(GenerationOptions generationOptions, WriteProgress writeProgress)
        {
            // The major version chooses between query variants below, so it is read before any
            // query runs.
            var sqlVersion = Helpers.GetSQLServerVersion(generationOptions.ConnectionInfo.ConnectionString);

            // All passes append to this one list. Nothing is sorted or de-duplicated, so an object
            // returned twice by a query appears twice.
            List<DatabaseEnumerationObject> objects = new();
            using var cn = new SqlConnection(generationOptions.ConnectionInfo.ConnectionString);
            // Opened once and shared by every command below. Each command and reader is disposed
            // in its own block before the next is created, because a connection without multiple
            // active result sets allows only one open reader at a time.
            cn.Open();
            // The SMO database object is looked up here, though every query below runs directly on
            // cn.
            var server = new Server(new ServerConnection(cn));
            var database = server.Databases[generationOptions.ConnectionInfo.DatabaseName];

            #region Load database schemas.

            // Schemas and users are always read, whatever the ScriptTypes settings say, so schema
            // and user selections can always resolve.
            using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseSchemas.sql"), cn))
            {
                using var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // A NULL column yields an empty string, because DBNull's ToString returns "".
                    // For schema rows, GenerationProfile.GetKey keys the Schema type by the Schema
                    // value alone, so the PrincipalName stored in Name plays no part in list
                    // matching.
                    objects.Add(new DatabaseEnumerationObject()
                    {
                        Schema = reader["SchemaName"].ToString() ?? "",
                        Name = reader["PrincipalName"].ToString() ?? "",
                        Type = BasicSQLObjectType.Schema
                    });
                }
            }

            #endregion


            #region Load database users.

            // Declared without a value; both branches below assign it, which satisfies definite
            // assignment.
            string databaseUsersQuery;

            // Major 11 or higher gets the 2012+ users query; anything lower gets the 2005/2008
            // query.
            if (sqlVersion.Major >= 11)
            {
                // For example, a version of 15.0 (major 15) takes this branch, while 10.50 (major
                // 10) falls to the older query.
                databaseUsersQuery = EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseUsers_2012_Plus.sql");
            }
            else
            {
                databaseUsersQuery = EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseUsers_2005_2008.sql");
            }

            using (SqlCommand cmd = new SqlCommand(databaseUsersQuery, cn))
            {
                using var reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // GenerationProfile.GetKey keys the User type by Name alone, so the SchemaName
                    // read here only matters when it is empty, and in that case the bare name is
                    // used as well.
                    objects.Add(new DatabaseEnumerationObject()
                    {
                        Schema = reader["SchemaName"].ToString() ?? "",
                        Name = reader["UserName"].ToString() ?? "",
                        Type = BasicSQLObjectType.User
                    });
                }
            }

            #endregion


            #region Load User Defined types & XML Schema collections.

            // Chosen ahead of the ScriptUserDefinedTypes check, like the users query, so both
            // variants are loaded from resources on each run even when the pass is skipped.
            string userDefinedTypesQuery;

            // Major 10 or higher gets the 2008+ types query. The query is picked even when user
            // defined types are not scripted, but it only runs inside the check below.
            if (sqlVersion.Major >= 10) //TVPs are 2008+.
            {
                // For example, major 10 takes the 2008+ query and major 9 takes the 2005 one.
                userDefinedTypesQuery = EmbeddedResourceReader.LoadText(@"Scripts\GetUserDefinedTypes_2008_Plus.sql");
            }
            else
            {
                userDefinedTypesQuery = EmbeddedResourceReader.LoadText(@"Scripts\GetUserDefinedTypes_2005.sql");
            }

            // XML schema collections load under the same switch as user defined types; no separate
            // option controls them.
            if (generationOptions.ScriptTypes.ScriptUserDefinedTypes)
            {
                // The English text is passed as the lookup argument to StaticLocalizer.Localize,
                // as in every other progress message below.
                writeProgress(StaticLocalizer.Localize("Reading user defined types."));
                using (SqlCommand cmd = new SqlCommand(userDefinedTypesQuery, cn))
                {
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Stored as UserDefinedType whichever query variant ran, so later code
                        // sees the same type for both server ranges.
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["TypeName"].ToString() ?? "",
                            Type = BasicSQLObjectType.UserDefinedType
                        });
                    }
                }

                writeProgress(StaticLocalizer.Localize("Reading XML schema collections."));
                using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetXMLSchemaCollections.sql"), cn))
                {
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Collections get their own XMLSchemaCollection type even though they load
                        // under the user defined types switch.
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["CollectionName"].ToString() ?? "",
                            Type = BasicSQLObjectType.XMLSchemaCollection
                        });
                    }
                }
            }

            #endregion


            #region Load (user) tables.

            // Tables are needed for data export too, so they load when either tables or data are
            // scripted.
            if (generationOptions.ScriptTypes.ScriptTables || generationOptions.ScriptTypes.ScriptData)
            {
                writeProgress(StaticLocalizer.Localize("Reading tables."));
                // The same embedded script is loaded again for each object kind; only the @Type
                // value differs between these passes.
                using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), cn))
                {
                    // Every object kind below reuses one query and filters by the sys.objects type
                    // code passed in @Type.
                    cmd.Parameters.AddWithValue("@Type", "U");
                    // "U" is the sys.objects code for user tables, so system tables are not
                    // listed.
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        // Every table is listed here; which tables actually get schema, data or
                        // models is decided later by GenerationProfile.Resolve.
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["ObjectName"].ToString() ?? "",
                            Type = BasicSQLObjectType.Table
                        });
                    }
                }
            }

            #endregion


            #region (Schema bound) Views.

            // Only ScriptViews gates this pass, with no version check; views are read with
            // sys.objects code "V".
            if (generationOptions.ScriptTypes.ScriptViews)
            {
                writeProgress(StaticLocalizer.Localize("Reading views."));
                using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), cn))
                {
                    cmd.Parameters.AddWithValue("@Type", "V");
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["ObjectName"].ToString() ?? "",
                            Type = BasicSQLObjectType.View
                        });
                    }
                }
            }

            #endregion


            #region Stored Procedures.

            // Stored procedures are read with code "P", under ScriptProcedures alone.
            if (generationOptions.ScriptTypes.ScriptProcedures)
            {
                writeProgress(StaticLocalizer.Localize("Reading procedures."));
                using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), cn))
                {
                    cmd.Parameters.AddWithValue("@Type", "P");
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["ObjectName"].ToString() ?? "",
                            Type = BasicSQLObjectType.Procedure
                        });
                    }
                }
            }

            #endregion


            #region Functions (Scalar, Table Valued & Inline).

            if (generationOptions.ScriptTypes.ScriptFunctions)
            {
                writeProgress(StaticLocalizer.Localize("Reading scalar functions."));
                // Scalar, table valued and inline functions are three passes, all stored as
                // Function, so later code cannot tell them apart.
                using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), cn))
                {
                    // "FN" is the sys.objects code for scalar SQL functions.
                    cmd.Parameters.AddWithValue("@Type", "FN");
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["ObjectName"].ToString() ?? "",
                            Type = BasicSQLObjectType.Function
                        });
                    }
                }

                writeProgress(StaticLocalizer.Localize("Reading table valued functions."));
                using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), cn))
                {
                    // "TF" selects table valued SQL functions; these rows join the scalar ones
                    // under the same Function type.
                    cmd.Parameters.AddWithValue("@Type", "TF");
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["ObjectName"].ToString() ?? "",
                            Type = BasicSQLObjectType.Function
                        });
                    }
                }

                writeProgress(StaticLocalizer.Localize("Reading inline functions."));
                using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), cn))
                {
                    // "IF" selects inline table valued functions, the last of the three function
                    // passes.
                    cmd.Parameters.AddWithValue("@Type", "IF");
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["ObjectName"].ToString() ?? "",
                            Type = BasicSQLObjectType.Function
                        });
                    }
                }
            }

            #endregion


            #region Sequences.

            // Unlike the users and types passes, this pass has no server version check; it runs
            // whenever ScriptSequences is on.
            if (generationOptions.ScriptTypes.ScriptSequences)
            {
                writeProgress(StaticLocalizer.Localize("Reading sequences."));
                using (SqlCommand cmd = new SqlCommand(EmbeddedResourceReader.LoadText(@"Scripts\GetDatabaseObjects.sql"), cn))
                {
                    // "SO" is the sys.objects code for sequence objects.
                    cmd.Parameters.AddWithValue("@Type", "SO");
                    using var reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        objects.Add(new DatabaseEnumerationObject()
                        {
                            Schema = reader["SchemaName"].ToString() ?? "",
                            Name = reader["ObjectName"].ToString() ?? "",
                            Type = BasicSQLObjectType.Sequence
                        });
                    }
                }
            }

            #endregion

            // The using declaration also disposes the connection on exceptions. This explicit
            // close only covers the normal path.
            cn.Close();

            // Objects come back in load order: schemas, users, types, XML collections, tables,
            // views, procedures, functions, sequences. Rows from a query with no matches add
            // nothing.
            return objects;
        }
    }
}
