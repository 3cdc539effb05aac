using Microsoft.Data.SqlClient;
using YamlDotNet.Serialization;

namespace ZALRANEX.ADO
{
    /// <summary>
    /// The server, database and credentials of one connection. A profile saves and loads every
    /// field but the password.
    /// </summary>
    public class SQLConnectionAttributes
    {
        public string ApplicationName { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool UseIntegratedSecurity { get; set; }
        public bool UseSSLConnection { get; set; }

        /// <summary>
        /// The connection string for DatabaseName.
        /// </summary>
        [YamlIgnore]
        [Newtonsoft.Json.JsonIgnore]
        public string ConnectionString => ConnectionStringAlternateDatabase(DatabaseName);

        /// <summary>
        /// The same connection string, with another database as the initial catalog; an empty
        /// database leaves it to the login's default database.
        /// </summary>
        public string ConnectionStringAlternateDatabase(string database)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = ServerName ?? string.Empty,
                IntegratedSecurity = UseIntegratedSecurity,
                Encrypt = UseSSLConnection
            };

            if (!UseIntegratedSecurity)
            {
                builder.UserID = Username ?? string.Empty;
                builder.Password = Password ?? string.Empty;
            }
            if (!string.IsNullOrEmpty(ApplicationName))
            {
                builder.ApplicationName = ApplicationName;
            }
            if (!string.IsNullOrEmpty(database))
            {
                builder.InitialCatalog = database;
            }

            return builder.ConnectionString;
        }

        public override string ToString()
        {
            return ConnectionString;
        }
    }
}
