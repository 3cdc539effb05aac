/*
 * Opens a SQL Server connection and, when requireAdmin is set, checks whether the login holds the
 * sysadmin server role. It returns true only when every requested check passes, and puts the
 * reason for a false result in errorText instead of letting exceptions escape.
 */
using Microsoft.Data.SqlClient;
using System;

namespace ZALRANEX.ADO
{
    public static class ADOUtility
    {
        public static bool CheckConnectivity(SQLConnectionAttributes connectionInfo, bool requireAdmin, out string errorText)
        {
            // Starts empty, so a successful check hands back an empty message.
            errorText = string.Empty;

            using (var sconn = new SqlConnection(connectionInfo.ConnectionString))
            {
                try
                {
                    bool result = false;
                    // A failure to open, such as a wrong server or login, goes to the outer catch
                    // and the method returns false.
                    sconn.Open();

                    string sql = $"SELECT IS_SRVROLEMEMBER('sysadmin')";

                    if (requireAdmin)
                    {
                        using (var scmd = new SqlCommand(sql, sconn))
                        {
                            try
                            {
                                using (SqlDataReader reader = scmd.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        // A value of 1 sets result to true; 0 leaves it false and
                                        // sets the permission message.
                                        result = ((int)reader[0]) != 0;
                                        if (result == false)
                                        {
                                            errorText = StaticLocalizer.Localize("Administrative permissions are required on the SQL Server.");
                                        }
                                    }
                                    else
                                    {
                                        errorText = StaticLocalizer.Localize("SQL server role could not be determined.");
                                    }
                                    reader.Close();
                                }
                            }
                            catch (Exception ex)
                            {
                                // A query failure keeps result false, so the method still returns
                                // false, now with the exception's message.
                                errorText = ex.Message;
                            }
                        }
                    }
                    else
                    {
                        result = true;
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    errorText = ex.Message;
                }
                finally
                {
                    sconn?.Close();
                }
            }

            // Reached only after the outer catch, because the try block returns on every other
            // path.
            return false;
        }
    }
}
