/*
 * Copies a StringCollection into a new List<string> in the same order, keeping any null entries.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace ZALRANEX.Extensions
{
    public static class StringCollectionExtensions
    {
        public static List<string> ToList(this StringCollection stringcollection)
        {
            var list = new List<string>();
            foreach (var str in stringcollection)
            {
                list.Add(str);
            }

            return list;
        }
    }
}
