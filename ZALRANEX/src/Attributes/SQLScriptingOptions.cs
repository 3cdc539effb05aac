/*
 * Flags for generating SQL scripts, all false by default, plus MaxDataRowsPerFile, which starts at
 * 25000 unless set.
 */
namespace ZALRANEX.Attributes
{
    public class SQLScriptingOptions
    {
        public bool IncludeIfNotExists { get; set; }
        public bool DependencyHeuristics { get; set; }
        public bool DetectDependencies { get; set; }
        public bool IncludeSetOptions { get; set; }
        public bool IncludeIndexOptions { get; set; }
        public int MaxDataRowsPerFile { get; set; } = 25000;
        public bool IncludeNoCount { get; set; }
        public bool UseIdentityInsert { get; set; }
    }
}
