/*
 * Flags for generated C# model code: which annotations to add, basic or full property form, and
 * which helper calls to include; all start false.
 */
namespace ZALRANEX.Attributes
{
    public class CodeScriptingOptions
    {
        public bool IncludeDataContractAnnotation { get; set; }
        public bool IncludeDataMemberAnnotation { get; set; }
        public bool IncludeJsonPropertyAnnotations { get; set; }
        public bool ScriptBasicPropertyConstructs { get; set; }
        public bool ScriptFullPropertyConstructs { get; set; }
        public bool IncludeRaisePropertyChanged { get; set; }
        public bool IncludeValidateProperty { get; set; }
    }
}
