/*
 * Records one object picked for generation, with flags for exporting its schema, data or C# models
 * and for not updating existing data.
 */
namespace ZALRANEX.Attributes
{
    public class ObjectSelection
    {
        public string Name { get; set; }
        public string Schema { get; set; }
        public bool ExportData { get; set; }
        public bool ExportSchema { get; set; }
        public bool DoNotUpdateExistingData { get; set; }
        public bool ExportCSharpModels { get; set; }
        public BasicSQLObjectType Type { get; set; }

        public string SchemaAndObject
        {
            get
            {
                // The type is not consulted here: schema "dbo" and name "Orders" give dbo.Orders,
                // and a null or empty schema gives the name alone.
                if (Schema != null && Schema != string.Empty)
                {
                    return Schema + "." + Name;
                }
                else
                {
                    return Name;
                }
            }
        }

        public override string ToString()
        {
            return this.SchemaAndObject;
        }
    }
}
