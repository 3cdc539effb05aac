/*
 * Converts a value to T and returns defaultValue for null, DBNull or any value that cannot be
 * converted, so IsNull<int>("abc", -1) gives -1.
 */
using System;

namespace ZALRANEX.Utilities
{
    public static class Helpers
    {
        public static T IsNull<T>(object value, T defaultValue)
        {
            T result;
            try
            {
                if (value == null || value == DBNull.Value)
                {
                    result = defaultValue;
                }
                else
                {
                    // Convert.ChangeType cannot target Nullable<T> itself, so IsNull<int?>("5",
                    // null) converts to int and gives 5.
                    var underlyingType = Nullable.GetUnderlyingType(typeof(T));
                    if (underlyingType != null)
                    {
                        result = (T)Convert.ChangeType(value, underlyingType);
                    }
                    else
                    {
                        result = (T)Convert.ChangeType(value, typeof(T));
                    }
                }
            }
            catch
            {
                result = defaultValue;
            }

            return result;
        }
    }
}
