/*
 * Describes one column of a SqlDataReader result and turns it into SQL text.
 * GetStringRepresentationValue writes the current row's value as a literal, FieldDML writes a
 * column definition, and GetDMLString joins the definitions with commas. ProduceFieldList must run
 * first, because it fills Type for each field from the reader's schema table, and
 * RequiresEncapsulation and both writers read Type.DataTypeName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.Data.SqlClient;

namespace ZALRANEX
{
    public class SqlField
    {
        public int Index { get; set; }

        public string? Name { get; set; }

        public SqlFieldType? Type { get; set; }

        /// <summary>
        /// True for types that are written as quoted literals.
        /// </summary>
        public bool RequiresEncapsulation => DoesTypeRequiresEncapsulation(Type.DataTypeName);

        /// <summary>
        /// Gets the SQL string value of the field in the supplied SqlDataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public string GetStringRepresentationValue(SqlDataReader reader)
        {
            // Checked by ordinal; a database null becomes the unquoted SQL keyword null.
            if (reader.IsDBNull(Index))
            {
                return "null";
            }
            else if (RequiresEncapsulation)
            {
                // Dates are written in ISO 8601 with their fractional seconds, whatever the culture
                // (datetime and smalldatetime take at most three digits). Single quotes are doubled
                // so the value stays one literal, e.g. O'Brien becomes 'O''Brien', and the Unicode
                // types take the N prefix, so characters outside the code page stay as they are.
                string typeName = Type.DataTypeName.ToLower();
                object value = reader[Name];
                // Used only when the value is a DateTime: date gets no time part, datetime2 gets
                // seven fractional digits, and any other type, such as datetime, gets three.
                string dateFormat = typeName == "date" ? "yyyy-MM-dd" : typeName == "datetime2" ? "yyyy-MM-ddTHH:mm:ss.fffffff" : "yyyy-MM-ddTHH:mm:ss.fff";
                string text = value is DateTime dateTime ? dateTime.ToString(dateFormat, CultureInfo.InvariantCulture)
                    : value is DateTimeOffset dateTimeOffset ? dateTimeOffset.ToString("yyyy-MM-ddTHH:mm:ss.fffffffzzz", CultureInfo.InvariantCulture)
                    : Convert.ToString(value, CultureInfo.InvariantCulture);
                string escapedValue = text.Replace("'", "''");
                string unicodePrefix = typeName == "nchar" || typeName == "nvarchar" || typeName == "nvarcharmax" || typeName == "ntext" || typeName == "xml" ? "N" : string.Empty;
                return $"{unicodePrefix}'{escapedValue}'";
            }
            else if (Type.DataTypeName == "bit")
            {
                // bit values are written as 1 or 0 rather than True or False.
                return $"{((bool)reader[Name] ? 1 : 0)}";
            }
            else if (Type.DataTypeName == "binary" || Type.DataTypeName == "varbinary" || Type.DataTypeName == "varbinarymax" || Type.DataTypeName == "image")
            {
                // Binary values are written unquoted as a 0x hex literal, so bytes 0A and FF give
                // 0x0AFF.
                return Utilities.Conversion.BytesToHex((byte[])reader[Name]);
            }
            else
            {
                // All other types use the value's invariant string form, unquoted, so a decimal
                // is always written with a point.
                return Convert.ToString(reader[Name], CultureInfo.InvariantCulture);
            }
        }

        public string FieldDML()
        {
            // Lowercased, so every comparison below and every emitted type name is lowercase.
            string dataTypeName = Type.DataTypeName.ToLower();

            if (dataTypeName == "char" || dataTypeName == "nchar" || dataTypeName == "nvarchar" || dataTypeName == "varchar")
            {
                // The code treats a size of int.MaxValue as max: nvarchar with that size gives
                // [Title] [nvarchar](max), while a size of 50 gives [Title] [nvarchar](50).
                if (Type.ColumnSize == int.MaxValue)
                {
                    return $"[{Name}] [{dataTypeName}](max)";
                }
                return $"[{Name}] [{dataTypeName}]({Type.ColumnSize})";
            }
            else if (dataTypeName == "binary" || dataTypeName == "varbinary")
            {
                if (Type.ColumnSize == int.MaxValue)
                {
                    return $"[{Name}] [{dataTypeName}](max)";
                }
                return $"[{Name}] [{dataTypeName}]({Type.ColumnSize})";
            }
            else if (dataTypeName == "varcharmax")
            {
                return $"[{Name}] [varchar](max)";
            }
            else if (dataTypeName == "nvarcharmax")
            {
                return $"[{Name}] [nvarchar](max)";
            }
            else if (dataTypeName == "datetime2")
            {
                // Only the scale is written, with a space before the parentheses, as in [Created]
                // [datetime2] (7).
                return $"[{Name}] [{dataTypeName}] ({Type.NumericScale})";
            }
            else if (dataTypeName == "decimal" || dataTypeName == "numeric")
            {
                // Precision 18 and scale 2 give [Price] [decimal] (18,2).
                return $"[{Name}] [{dataTypeName}] ({Type.NumericPrecision},{Type.NumericScale})";
            }
            else if (
                dataTypeName == "date" || dataTypeName == "bit" || dataTypeName == "int" || dataTypeName == "bigint" || dataTypeName == "money"
                || dataTypeName == "smallmoney" || dataTypeName == "smallint" || dataTypeName == "tinyint" || dataTypeName == "float" || dataTypeName == "image"
                || dataTypeName == "sql_variant" || dataTypeName == "time"
                || dataTypeName == "datetime" || dataTypeName == "smalldatetime" || dataTypeName == "datetimeoffset" || dataTypeName == "ntext"
                || dataTypeName == "text" || dataTypeName == "uniqueidentifier" || dataTypeName == "xml")
            {
                // Types that take no length or precision are written bare.
                return $"[{Name}] [{dataTypeName}]";
            }
            else if (dataTypeName.EndsWith("hierarchyid"))
            {
                return "[" + Name + "] [hierarchyid]";
            }
            else if (dataTypeName.Contains('.'))
            {
                // Keeps only the last dotted part, unbracketed, so x.y.z gives [Name] z.
                var split = dataTypeName.Split('.');
                return "[" + Name + $"] {split[split.Length - 1]}";
            }
            else
            {
                // Any other type name is emitted as given, lowercased and without brackets.
                return "[" + Name + $"] {dataTypeName}";
            }
        }

        public static bool DoesTypeRequiresEncapsulation(string typeName)
        {
            // The check is case-insensitive, and any dotted or hierarchyid type name counts as
            // needing quotes.
            typeName = typeName.ToLower();
            return typeName == "char" || typeName == "date" || typeName == "time" || typeName == "datetime"
                || typeName == "datetime2" || typeName == "smalldatetime" || typeName == "datetimeoffset"
                || typeName == "nchar" || typeName == "ntext" || typeName == "nvarchar" || typeName == "nvarcharmax"
                || typeName == "text" || typeName == "uniqueidentifier" || typeName == "varchar" || typeName == "varcharmax" || typeName == "xml"
                || typeName.EndsWith("hierarchyid") || typeName.Contains('.');
        }

        public static string GetDMLString(List<SqlField> fields)
        {
            var sb = new StringBuilder();
            foreach (var field in fields)
            {
                // Each definition is followed by a comma and the last comma is cut below, so two
                // fields give [A] [int],[B] [bit].
                sb.Append($"{field.FieldDML()},");
            }

            // An empty list leaves nothing to cut, and setting Length to -1 throws
            // ArgumentOutOfRangeException.
            sb.Length--;

            return sb.ToString();
        }

        public static List<SqlField> ProduceFieldList(SqlDataReader reader)
        {
            var results = new List<SqlField>();
            var fieldMetadata = new List<SqlFieldType>();

            using (DataTable schemaTable = reader.GetSchemaTable())
            {
                // For each field in the table...
                foreach (DataRow schemaRow in schemaTable.Rows)
                {
                    // Adds one metadata entry per schema-table row, keyed by column name.
                    fieldMetadata.Add(new SqlFieldType()
                    {
                        FieldName = schemaRow.Field<string>("ColumnName"),
                        DataTypeName = schemaRow.Field<string>("DataTypeName"),
                        NumericPrecision = schemaRow.Field<short>("NumericPrecision"),
                        NumericScale = schemaRow.Field<short>("NumericScale"),
                        ColumnSize = schemaRow.Field<int>("ColumnSize"),
                    });
                }
            }

            for (int i = 0; i < reader.FieldCount; i++)
            {
                var fieldName = reader.GetName(i);

                results.Add(new SqlField()
                {
                    Index = i,
                    Name = fieldName,
                    Type = fieldMetadata.Where(o => o.FieldName == fieldName).FirstOrDefault(),
                });
            }

            return results;
        }
    }
}
