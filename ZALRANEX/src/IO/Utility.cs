using System.IO;
using System.Linq;

namespace ZALRANEX.IO
{
    public static class Utility
    {
        /// <summary>
        /// Determines whether the directory has any contents.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsDirectoryEmpty(string path, string pattern)
        {
            // Any file or subdirectory that matches pattern counts. A missing directory throws
            // instead of returning true.
            return !Directory.EnumerateFileSystemEntries(path, pattern).Any();
        }
    }
}
