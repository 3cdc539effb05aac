using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace ZALRANEX.Extensions
{
    public static class SqlConnectionExtensions
    {
        /// <summary>
        /// Returns the first cell value of the first row returned.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="connection"></param>
        /// <param name="sqlCommandText"></param>
        /// <returns></returns>
        public static T GetSQLValue<T>(this SqlConnection connection, string sqlCommandText)
        {
            T value = default;

            using (var command = new SqlCommand(sqlCommandText, connection))
            using (var reader = command.ExecuteReader())
            {
                if (reader.Read())
                {
                    // This is an unboxing cast, so T must be the column's exact CLR type, e.g. int
                    // for an int column. A DBNull cell throws.
                    value = (T)reader[0]; // First value of first result.
                }
                reader.Close();
            }

            return value;
        }

        /// <summary>
        /// Returns a list of the first values returned.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="connection"></param>
        /// <param name="sqlCommandText"></param>
        /// <returns></returns>
        public static List<T> GetSQLValueList<T>(this SqlConnection connection, string sqlCommandText)
        {
            var values = new List<T>();

            using (var command = new SqlCommand(sqlCommandText, connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    values.Add((T)reader[0]); // First value of first result.
                }
                reader.Close();
            }

            return values;
        }
    }
}
