using System;

namespace ZALRANEX.Utilities
{
    public static class Conversion
    {
        /// <summary>
        /// Accepts true/yes/on and false/no/off in any case, or an integer where nonzero means
        /// true. Null counts as 0.
        /// </summary>
        public static bool ToBoolean(object value)
        {
            // Commas are removed first, so "1,000" parses as 1000 and returns true.
            string str = (value ?? "0").ToString().Replace(",", "").ToLower();

            if (str == "true" || str == "yes" || str == "on")
            {
                return true;
            }
            else if (str == "false" || str == "no" || str == "off")
            {
                return false;
            }

            if (int.TryParse(str, out int number))
            {
                return number != 0;
            }

            // Any other text throws.
            throw new Exception(StaticLocalizer.Localize("Could not parse boolean value."));
        }

        /// <summary>
        /// Converts a hash of bytes to string, for use in SQL string like '0x4D5A9000(...)'
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesToHex(byte[] bytes)
        {
            return "0x" + Convert.ToHexString(bytes);
        }
    }
}
