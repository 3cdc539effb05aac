/*
 * Enumerates kinds of SQL database object, plus a Data member for table rows.
 */
namespace ZALRANEX
{
    public enum SQLObjectType
    {
        /// <summary>
        /// Undefined comes first, so it has value 0 and is the default of any unset SQLObjectType
        /// field.
        /// </summary>
        Undefined,
        /// <summary>
        /// Values are implicit and numbered by position, so inserting or reordering members changes
        /// the numbers of all later ones.
        /// </summary>
        SystemTable,
        View,
        UserDefinedFunction,   //scalar user-defined functions.
        DefaultConstraint,
        StoredProcedure,
        ServiceQueue,
        CheckConstraint,
        UserTable,
        EdgeConstraint,
        ExtendedProperty,
        ResumableIndex,
        FullTextIndex,
        PrimaryKeyConstraint,
        InternalTable,
        Trigger,
        UniqueConstraint,
        User,
        Schema,
        UserDefinedType,
        UserDefinedTableType,
        XMLSchemaCollection,
        Statistic,
        ForeignKey,
        Index,
        SequenceObject,
        CSharpModel,
        InlineUserDefinedFunction,   //Table-valued functions.
        Data   //The rows of a table.

    }
}
