/*
 * Broad object kinds, plus Folder, used to classify enumerated objects and selections.
 */
namespace ZALRANEX
{
    public enum BasicSQLObjectType
    {
        Folder,
        Function,
        View,
        Table,
        Procedure,
        Schema,
        User,
        UserDefinedType,
        XMLSchemaCollection,
        Sequence
    }
}
