using System.Globalization;

namespace ZALRANEX
{
    /// <summary>
    /// Represents a CultureInfo to use in this application.
    /// </summary>
    public class CultureInfoSettings
    {
        /// <summary>
        /// <para>The culture's language ISO code and optional country ISO code, e.g. en-US</para>
        ///	<para>See <a href="https://docs.microsoft.com/en-us/windows/win32/intl/table-of-geographical-locations">Table of Geographical Locations</a> on the Microsoft Web site.</para>
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// <para>The culture's name, e.g. English</para>
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// <para>The culture's CultureInfo, created from the code.</para>
        /// </summary>
        public CultureInfo Culture { get; set; }

        /// <summary>
        /// Creates a CultureInfoSettings.
        /// </summary>
        /// <param name="code"><see cref="Code"/></param>
        /// <param name="name"><see cref="Name"/></param>
        public CultureInfoSettings(string code, string name)
        {
            Code = code;
            Name = name;
            // Throws CultureNotFoundException for a code that is not a known culture, so an
            // invalid code fails construction.
            Culture = new CultureInfo(code);
        }
    }
}
