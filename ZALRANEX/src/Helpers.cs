using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using NTDLS.EmbeddedResource;
using System;
using System.Data;
using static ZALRANEX.Extensions.SqlConnectionExtensions;

namespace ZALRANEX
{
    public static class Helpers
    {
        /// <summary>
        /// Gets the version of the SQL Server.
        /// </summary>
        public static Version GetSQLServerVersion(string connectionString)
        {
            ServerConnection server = new();
            server.ConnectionString = connectionString;
            // Builds an SMO server over its own connection only to read the version; schema
            // loading calls this before opening its working connection.
            return new Server(server).Version;
        }

        public static bool IsSQLAzure(string connectionString)
        {
            using var cn = new SqlConnection(connectionString);
            try
            {
                cn.Open();

                // The result is compared to "AZURE" with case ignored. A null result would throw
                // on Equals, and that error reaches the caller.
                var query = EmbeddedResourceReader.LoadText("Scripts\\GetEngineEdition.sql");
                var engineEdition = cn.GetSQLValue<string>(query);

                return engineEdition.Equals("AZURE", StringComparison.CurrentCultureIgnoreCase);
            }
            finally
            {
                // Closing only when open keeps the finally block from acting on a connection whose
                // Open failed; the using statement disposes it in any case.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
            }
        }
    }
}
