#if NETFRAMEWORK
using System.Globalization;

namespace ZALRANEX
{
    /// <summary>
    /// CultureInfo.GetCultureInfo(name, predefinedOnly) of .NET, for the .NET Framework build.
    /// </summary>
    public static class CultureInfoExtensions
    {
        extension(CultureInfo)
        {
            /// <summary>
            /// Throws CultureNotFoundException for a name that is not a culture, and with
            /// predefinedOnly for a custom culture too.
            /// </summary>
            public static CultureInfo GetCultureInfo(string name, bool predefinedOnly)
            {
                CultureInfo culture = CultureInfo.GetCultureInfo(name);
                if (predefinedOnly && (culture.CultureTypes & CultureTypes.UserCustomCulture) != 0)
                {
                    throw new CultureNotFoundException(nameof(name), name, "Only predefined cultures are allowed.");
                }
                return culture;
            }
        }
    }
}
#endif
