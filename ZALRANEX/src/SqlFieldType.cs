/*
 * Column metadata read from a reader's schema table by SqlField.ProduceFieldList and used to write
 * column definitions.
 */
namespace ZALRANEX
{
    public class SqlFieldType
    {
        public string FieldName { get; set; }

        public string DataTypeName { get; set; }

        public short NumericPrecision { get; set; }

        public short NumericScale { get; set; }

        public int ColumnSize { get; set; }
    }
}
