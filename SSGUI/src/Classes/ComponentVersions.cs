using System.Diagnostics;
using System.Reflection;
using ZALRANEX.Diagnostics;

namespace SSGUI.Classes
{
    /// <summary>
    /// The version of a single component that makes up a deployment.
    /// </summary>
    public sealed class ComponentVersion
    {
        /// <summary>The assembly name, for example "ZALRANEX".</summary>
        public string Name { get; }

        /// <summary>
        /// The version to show. The product version is preferred; the assembly version is a
        /// fallback that always exists.
        /// </summary>
        public string Version { get; }

        public ComponentVersion(string name, string version)
        {
            Name = name;
            Version = version;
        }
    }

    /// <summary>
    /// Finds the versions of the assemblies that make up a deployment.
    /// </summary>
    public static class ComponentVersions
    {
        /// <summary>
        /// The assemblies that belong to SSGUI. Restricting the scan this way keeps
        /// unrelated DLLs - other .NET and native code - out of the list.
        /// </summary>
        private const string Prefix = "ZALRANEX";

        /// <summary>
        /// Finds every ZALRANEX assembly in the given directory - including its subdirectories -
        /// and returns its name and version, ordered by name.
        /// </summary>
        public static List<ComponentVersion> Find(string directory)
        {
            var components = new List<ComponentVersion>();
            // Names are compared case-insensitively, so "zalranex.dll" and "ZALRANEX.dll" in different
            // folders count as one component.
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            // The paths are sorted before the scan so that, when one assembly sits in several
            // folders, the copy whose path sorts first is always the one reported, whatever order
            // the file system returns.
            foreach (var path in Directory.EnumerateFiles(directory, "*.dll", SearchOption.AllDirectories)
                .Concat(Directory.EnumerateFiles(directory, "*.exe", SearchOption.AllDirectories))
                .OrderBy(o => o, StringComparer.OrdinalIgnoreCase))
            {
                try
                {
                    // Reads only the assembly metadata; the assembly is never actually loaded.
                    var name = AssemblyName.GetAssemblyName(path);
                    if (!name.Name.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // The same assembly can sit in more than one folder; report it once.
                    if (!seen.Add(name.Name))
                    {
                        continue;
                    }

                    // ProductVersion can be null or blank when the file has no version resource;
                    // the metadata version is then used.
                    var product = FileVersionInfo.GetVersionInfo(path).ProductVersion;
                    components.Add(new ComponentVersion(name.Name, string.IsNullOrWhiteSpace(product)
                        ? name.Version.ToString()
                        : product));
                }
                catch (BadImageFormatException) { /* Not a .NET assembly (a native DLL). */ }
                catch (Exception ex)
                {
                    // Any other failure, such as a locked file, is logged and the scan moves on,
                    // so one bad file never empties the list.
                    Log.Warning($"Unable to read the version of {path}.", ex);
                }
            }

            // The scan ran in path order, so the result is sorted again by name.
            return components.OrderBy(o => o.Name, StringComparer.OrdinalIgnoreCase).ToList();
        }
    }
}
