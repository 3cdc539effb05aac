namespace ZALRANEX
{
    /// <summary>
    /// Per-node choices that match the ExportSchema, ExportData, DoNotUpdateExistingData and
    /// ExportCSharpModels flags of ObjectSelection.
    /// </summary>
    public enum ObjectTreeNodeOption
    {
        ExportSchema,
        ExportData,
        DataAndSchema,
        DoNotUpdateExistingData,
        ExportCSharpModels
    }
}
