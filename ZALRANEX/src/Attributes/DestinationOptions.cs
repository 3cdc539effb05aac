/*
 * Holds the output path and the flags for writing scripts to files, covering naming, splitting and
 * overwriting; the flags start false and the path null.
 */
namespace ZALRANEX.Attributes
{
    public class DestinationOptions
    {
        public string DestinationPath { get; set; }
        public bool ScriptToIndividualFiles { get; set; }
        public bool PrependSequentialNumber { get; set; }
        public bool DeleteExistingFiles { get; set; }
        public bool DoNotOverwriteExistingFiles { get; set; }
        public bool RollupTableArtifacts { get; set; }
        public bool PrependSchemaName { get; set; }
        public bool AppendObjectType { get; set; }
        public bool DoNotWriteOutputFiles { get; set; }
    }
}
