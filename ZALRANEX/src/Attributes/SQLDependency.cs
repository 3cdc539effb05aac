/*
 * One dependency: a base object and the object referencing it, each typed, plus a source string.
 */
namespace ZALRANEX.Attributes
{
    public class SQLDependency
    {
        public SQLObjectType BaseType { get; set; }

        public SQLObjectType ReferencingObjectType { get; set; }

        public string BaseObject { get; set; }

        public string ReferencingObject { get; set; }

        public string Source { get; set; }
    }
}
