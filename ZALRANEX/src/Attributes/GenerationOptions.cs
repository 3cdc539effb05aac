/*
 * Gathers the settings for one generation run: connection details, SQL and C# scripting options,
 * destination options, script type flags, object selections, and four name lists, each with a bool
 * flag beside it.
 */
using ZALRANEX.ADO;
using System.Collections.Generic;

namespace ZALRANEX.Attributes
{
    public class GenerationOptions
    {
        #region Properties.

        /// <summary>
        /// Security/connection attributes.
        /// </summary>
        public SQLConnectionAttributes ConnectionInfo { get; set; }

        public SQLScriptingOptions SQLScriptingOptions { get; set; }

        public DestinationOptions DestinationOptions { get; set; }

        public ScriptTypes ScriptTypes { get; set; }

        public CodeScriptingOptions CodeScriptingOptions { get; set; }

        public List<string> ScriptSchemaList { get; set; }
        public List<string> ScriptDataList { get; set; }
        public List<string> DoNotUpdateExistingDataList { get; set; }
        public List<string> ScriptCSharpModelsList { get; set; }

        /// <summary>
        /// The collection of expected objects in the database.
        /// </summary>
        public ObjectSelections ObjectSelections { get; set; }

        public bool ScriptSchemaExplicitExclude { get; set; }
        public bool ScriptDataExplicitExclude { get; set; }
        public bool DoNotUpdateExistingDataExplicitExclude { get; set; }
        public bool ScriptCSharpModelsExplicitExclude { get; set; }

        #endregion Properties.

        /// <summary>
        /// Creates every nested options object, the object selections and all four lists, so no
        /// reference property of a new instance is null and callers can add to the lists at once;
        /// the four bool flags start false.
        /// </summary>
        public GenerationOptions()
        {
            this.ConnectionInfo = new SQLConnectionAttributes();
            this.ObjectSelections = new ObjectSelections();
            this.SQLScriptingOptions = new SQLScriptingOptions();
            this.DestinationOptions = new DestinationOptions();
            this.ScriptTypes = new ScriptTypes();
            this.CodeScriptingOptions = new CodeScriptingOptions();
            ScriptSchemaList = new List<string>();
            ScriptDataList = new List<string>();
            DoNotUpdateExistingDataList = new List<string>();
            ScriptCSharpModelsList = new List<string>();
        }
    }
}
