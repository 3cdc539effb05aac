namespace ZALRANEX
{
    /// <summary>
    /// Using StaticLocalizer you can get translated strings as described in the Localizer class's help topic.
    /// </summary>
    public static class StaticLocalizer
    {
        /// <summary>
        /// Translates the specified text.
        /// </summary>
        public static string Localize(string key)
        {
            // Goes through Localizer.Default on every call, so replacing Default redirects later
            // calls.
            return Localizer.Default.Localize(key);
        }

        /// <summary>
        /// Translates the specified text and uses optional arguments to format the text.
        /// </summary>
        public static string Localize(string key, params object[] args)
        {
            // args is passed on as the array, not wrapped as a single argument.
            return Localizer.Default.Localize(key, args);
        }
    }
}
