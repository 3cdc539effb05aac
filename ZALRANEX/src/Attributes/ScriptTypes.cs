/*
 * Holds one flag per kind of script output, from tables, indexes and constraints to users, C#
 * models and table data. Each flag starts false, so a new instance selects nothing until flags are
 * set.
 */
namespace ZALRANEX.Attributes
{
    public class ScriptTypes
    {
        public bool ScriptTables { get; set; }
        public bool ScriptIndexes { get; set; }
        public bool ScriptTriggers { get; set; }
        public bool ScriptStatistics { get; set; }
        public bool ScriptForeignKeys { get; set; }
        public bool ScriptViews { get; set; }
        public bool ScriptSchemas { get; set; }
        public bool ScriptUserDefinedTypes { get; set; }
        public bool ScriptXMLSchemaCollections { get; set; }
        public bool ScriptUsers { get; set; }
        public bool ScriptFunctions { get; set; }
        public bool ScriptProcedures { get; set; }
        public bool ScriptSequences { get; set; }
        public bool ScriptCSharpModels { get; set; }
        public bool ScriptData { get; set; }
        public bool ScriptCheckConstraints { get; set; }
        public bool ScriptEdgeConstraints { get; set; }
        public bool ScriptExtendedProperties { get; set; }
        public bool ScriptFullTextIndexes { get; set; }
    }
}
