/*
 * Checks that SQLConnectionAttributes builds connection strings that SqlConnectionStringBuilder
 * parses back into the expected server, database, login and encryption settings. It covers
 * integrated security, a SQL Server login, and the same login pointed at another database.
 */
using Microsoft.Data.SqlClient;
using Xunit;
using ZALRANEX.ADO;

namespace ZALRANEX.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void Connection_strings_for_integrated_and_SQL_Server_logins_with_and_without_encryption()
        {
            // Integrated security wins over the Username set here, so the parsed UserID must be
            // empty. With UseSSLConnection unset, Encrypt comes out as Optional.
            var integrated = new SqlConnectionStringBuilder(new SQLConnectionAttributes { ServerName = "db1", DatabaseName = "Shop", UseIntegratedSecurity = true, Username = "ignored", ApplicationName = "SSG" }.ConnectionString);
            Assert.Equal("db1", integrated.DataSource);
            Assert.Equal("Shop", integrated.InitialCatalog);
            Assert.True(integrated.IntegratedSecurity);
            Assert.Equal(string.Empty, integrated.UserID);
            Assert.Equal("SSG", integrated.ApplicationName);
            Assert.Equal(SqlConnectionEncryptOption.Optional, integrated.Encrypt);

            var login = new SQLConnectionAttributes { ServerName = "db1", DatabaseName = "Shop", Username = "sa", Password = "secret", UseSSLConnection = true };
            var builder = new SqlConnectionStringBuilder(login.ToString());
            Assert.False(builder.IntegratedSecurity);
            Assert.Equal("sa", builder.UserID);
            Assert.Equal("secret", builder.Password);
            Assert.Equal(SqlConnectionEncryptOption.Mandatory, builder.Encrypt);

            // ConnectionStringAlternateDatabase swaps only the catalog and keeps the login.
            var master = new SqlConnectionStringBuilder(login.ConnectionStringAlternateDatabase("master"));
            Assert.Equal("master", master.InitialCatalog);
            Assert.Equal("sa", master.UserID);
        }
    }
}
