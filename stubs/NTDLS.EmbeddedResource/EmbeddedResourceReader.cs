// Stand-in for NTDLS.EmbeddedResource, which no package registry serves. It holds only the member
// the program calls, written from its callers: see README.md.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace NTDLS.EmbeddedResource
{
    public static class EmbeddedResourceReader
    {
        /// <summary>
        /// Reads the text of an embedded resource named by its path in the project, such as
        /// "Scripts\X.sql". The calling assembly is searched first, then the assemblies it references.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string LoadText(string path)
        {
            string suffix = "." + path.Replace('\\', '.').Replace('/', '.');
            var calling = Assembly.GetCallingAssembly();
            var assemblies = new[] { calling }.Concat(calling.GetReferencedAssemblies().Select(Load).Where(o => o != null));

            foreach (var assembly in assemblies)
            {
                string name = assembly.GetManifestResourceNames().FirstOrDefault(o => o.EndsWith(suffix, StringComparison.OrdinalIgnoreCase));
                if (name != null)
                {
                    using var reader = new StreamReader(assembly.GetManifestResourceStream(name));
                    return reader.ReadToEnd();
                }
            }

            throw new FileNotFoundException($"The embedded resource \"{path}\" was not found.", path);
        }

        private static Assembly Load(AssemblyName name)
        {
            try
            {
                return Assembly.Load(name);
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
