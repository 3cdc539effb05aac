/*
 * Replaces each character that is invalid in a file name or path on the current platform with an
 * underscore, so a/b becomes a_b.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace ZALRANEX.Utilities
{
    public static class Formatters
    {
        private static readonly string _regexSearch = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
        private static readonly Regex _illegalPathChars = new Regex(string.Format(@"[{0}]", Regex.Escape(_regexSearch)));

        public static string ReplaceIllegalPathChars(string fileName)
        {
            return _illegalPathChars.Replace(fileName, "_");
        }
    }
}
