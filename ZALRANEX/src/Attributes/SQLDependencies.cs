/*
 * A list of SQLDependency entries with no members of its own.
 */
using System.Collections.Generic;

namespace ZALRANEX.Attributes
{
    public class SQLDependencies
        : List<SQLDependency>
    { }
}
