/*
 * Names one database object by schema, name and BasicSQLObjectType, and builds from them the
 * display name that ToString returns.
 */
using System;

namespace ZALRANEX.Attributes
{
    public class DatabaseEnumerationObject
    {
        /// <summary>
        /// Set once per instance, so two objects with the same schema and name still differ.
        /// </summary>
        public Guid InstanceId = Guid.NewGuid();

        /// <summary>
        /// Schema name that the object belongs to.
        /// </summary>
        public string Schema { get; set; }

        /// <summary>
        /// Name of the object.
        /// </summary>
        public string Name { get; set; }

        public BasicSQLObjectType Type { get; set; }

        public string FullyQualifiedName
        {
            get
            {
                // A null or empty schema yields Name alone, whatever the type.
                if (Schema == null || Schema == string.Empty)
                {
                    return Name;
                }

                if (Type == BasicSQLObjectType.Schema)
                {
                    return Schema;
                }
                else if (Type == BasicSQLObjectType.User)
                {
                    return Name;
                }
                else
                {
                    // Schema "dbo" with Name "Orders" gives dbo.Orders.
                    return Schema + "." + Name;
                }
            }
        }

        public override string ToString()
        {
            return this.FullyQualifiedName;
        }
    }
}
