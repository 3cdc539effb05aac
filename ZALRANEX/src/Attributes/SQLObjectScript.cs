/*
 * Holds the script statements generated for one database object, along with its type, schema and
 * name. Every constructor starts Scripts as a new list, and the constructors without a schema
 * argument set SchemaName to empty, so SchemaAndObject gives the bare name.
 */
using System.Collections.Generic;

namespace ZALRANEX.Attributes
{
    public class SQLObjectScript
    {
        /// <summary>
        /// Leaves ObjectName and SchemaName null, and SchemaAndObject then returns an empty string.
        /// </summary>
        public SQLObjectScript()
        {
            Scripts = new List<string>();
        }

        public SQLObjectScript(SQLObjectType objectType, string schemaName, string objectName, string firstScript)
        {
            Scripts = new List<string>();
            this.ObjectType = objectType;
            this.SchemaName = schemaName;
            this.ObjectName = objectName;
            // Starts the list with the given statement.
            Scripts.Add(firstScript);
        }

        public SQLObjectScript(SQLObjectType objectType, string schemaName, string objectName, List<string> scripts)
        {
            Scripts = new List<string>();
            this.ObjectType = objectType;
            this.SchemaName = schemaName;
            this.ObjectName = objectName;
            // Copies the caller's items into the new list, so later changes to the caller's list
            // do not reach Scripts.
            Scripts.AddRange(scripts);
        }

        public SQLObjectScript(SQLObjectType objectType, string objectName, List<string> scripts)
        {
            Scripts = new List<string>();
            this.ObjectType = objectType;
            this.SchemaName = string.Empty;
            this.ObjectName = objectName;
            Scripts.AddRange(scripts);
        }

        public SQLObjectScript(SQLObjectType objectType, string objectName)
        {
            Scripts = new List<string>();
            this.ObjectType = objectType;
            this.SchemaName = string.Empty;
            this.ObjectName = objectName;
        }

        public SQLObjectScript(SQLObjectType objectType, string schemaName, string objectName)
        {
            Scripts = new List<string>();
            this.ObjectType = objectType;
            this.SchemaName = schemaName;
            this.ObjectName = objectName;
        }

        public string SchemaAndObject
        {
            get
            {
                // Schema "sales" and object "Orders" give sales.Orders; a null or empty schema
                // drops both the prefix and the dot.
                return (string.IsNullOrEmpty(SchemaName) ? "" : SchemaName + ".") + this.ObjectName;
            }
        }

        /// <summary>
        /// The name of the object, this name should be unique within the database.
        /// This name should not contain spaces.
        /// </summary>
        public string ObjectName { get; set; }

        /// <summary>
        /// The name of the schema to which the object belongs.
        /// </summary>
        public string SchemaName { get; set; }

        public SQLObjectType ObjectType { get; set; }

        /// <summary>
        /// The collection of script statements required to create/alter/update this object.
        /// </summary>
        public List<string> Scripts { get; set; }
    }
}
