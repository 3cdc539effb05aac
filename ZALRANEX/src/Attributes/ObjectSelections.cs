/*
 * A list of ObjectSelection entries with no members of its own.
 */
using System.Collections.Generic;

namespace ZALRANEX.Attributes
{
    public class ObjectSelections
        : List<ObjectSelection>
    { }
}
