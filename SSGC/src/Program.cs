/*
 * Command-line entry point that turns switches into connection settings, an output override and a
 * configuration path, then hands them to ScriptingProcess.Go once for each configuration. Switches
 * are read in order, so a later switch overrides an earlier one. A help switch or /JsonToYaml ends
 * the run as soon as it is met. A configuration path that names a folder runs each .yaml file in
 * it in turn and stops at the first failure. Exceptions that escape the file checks or Go are
 * reported as configuration errors. The exit code is 0 on success and 1 otherwise.
 */
using Newtonsoft.Json;
using ZALRANEX;
using ZALRANEX.ADO;
using ZALRANEX.Attributes;
using YamlDotNet.Serialization;

namespace SSGC
{
    class Program
    {
        static int Main(string[] args)
        {
            // Running with no arguments prints the help and exits with 0 without attempting any
            // generation.
            if (args.Length == 0)
            {
                DisplayHelp();
                return 0;
            }

            bool pause = false;
            // Integrated security is assumed until /User: or /Password: is seen, but Go recomputes
            // it anyway from the final user name and password.
            var connectionData = new SQLConnectionAttributes() { UseIntegratedSecurity = true };
            string configFile = string.Empty;
            string destination = string.Empty;

            // Arguments that match no switch are ignored silently. Because each switch is acted on
            // as it is met, /Pause only affects a help switch that comes after it.
            foreach (string arg in args)
            {
                if (arg.StartsWith("/?", StringComparison.CurrentCultureIgnoreCase) ||
                    arg.StartsWith("/Help", StringComparison.CurrentCultureIgnoreCase) ||
                    arg.StartsWith("-?", StringComparison.CurrentCultureIgnoreCase))
                {
                    DisplayHelp();
                    if (pause)
                    {
                        Console.WriteLine(StaticLocalizer.Localize("Press the enter key to continue..."));
                        Console.ReadLine();
                    }
                    return 0;
                }
                else if (arg.Equals("/Pause", StringComparison.CurrentCultureIgnoreCase))
                {
                    pause = true;
                }
                else if (arg.StartsWith("/Server:", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Each value switch keeps the trimmed text after the first colon, and
                    // repeating a switch replaces the earlier value.
                    connectionData.ServerName = arg.Substring(arg.IndexOf(":") + 1).Trim();
                }
                else if (arg.StartsWith("/Database:", StringComparison.CurrentCultureIgnoreCase))
                {
                    connectionData.DatabaseName = arg.Substring(arg.IndexOf(":") + 1).Trim();
                }
                else if (arg.StartsWith("/User:", StringComparison.CurrentCultureIgnoreCase))
                {
                    connectionData.Username = arg.Substring(arg.IndexOf(":") + 1).Trim();
                    connectionData.UseIntegratedSecurity = false;
                }
                else if (arg.StartsWith("/Password:", StringComparison.CurrentCultureIgnoreCase))
                {
                    connectionData.Password = arg.Substring(arg.IndexOf(":") + 1).Trim();
                    connectionData.UseIntegratedSecurity = false;
                }
                else if (arg.StartsWith("/Output:", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Only the first colon is used as the separator, so /Output:C:\Scripts yields
                    // C:\Scripts with its drive colon intact.
                    destination = arg.Substring(arg.IndexOf(":") + 1).Trim();
                }
                else if (arg.StartsWith("/Language:", StringComparison.CurrentCultureIgnoreCase))
                {
                    Localizer.Default.SetLanguage(arg.Substring(arg.IndexOf(":") + 1).Trim());
                }
                else if (arg.StartsWith("/Config:", StringComparison.CurrentCultureIgnoreCase))
                {
                    configFile = arg.Substring(arg.IndexOf(":") + 1).Trim();
                }
                else if (arg.StartsWith("/JsonToYaml:", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Converts a JSON configuration to YAML written beside it with .yaml appended,
                    // e.g. settings.json becomes settings.json.yaml, then exits with 0 without
                    // generating scripts; switches after this one are never read.
                    configFile = arg.Substring(arg.IndexOf(":") + 1).Trim();
                    var items = JsonConvert.DeserializeObject<GenerationOptions>(File.ReadAllText(configFile));
                    ISerializer serializer = new Serializer();
                    using (TextWriter writer = File.CreateText(configFile + ".yaml"))
                    {
                        serializer.Serialize(writer, items);
                    }

                    Console.WriteLine(StaticLocalizer.Localize("Complete"));
                    return 0;
                }
            }

            // Stays false when a folder holds no .yaml files, so that case exits with 1.
            bool result = false;

            try
            {
                // Without /Config: the path is empty, so this lookup throws and the catch below
                // reports it as a configuration error.
                FileAttributes attr = File.GetAttributes(configFile);

                //configFile is a directory - iterate over it and treat each file as a configuration file.
                if (attr.HasFlag(FileAttributes.Directory))
                {
                    // Only files directly in the folder whose names end in .yaml are taken; .json
                    // files there are not processed.
                    var configFiles = Directory.GetFiles(configFile, "*.yaml").ToList();
                    if (configFiles.Count == 0)
                    {
                        Console.WriteLine(StaticLocalizer.Localize("Configuration error: no config files found in the specified directory."));
                    }

                    //Iterate over all of the configuration files and use them one at a time to load and save the T-SQL.
                    foreach (var configFilePath in configFiles)
                    {
                        Console.WriteLine(StaticLocalizer.Localize("Processing \"{0}\".", Path.GetFileNameWithoutExtension(configFilePath)));
                        // Each call overwrites result, so the exit code reflects the last file
                        // processed, and the loop stops at the first file that returns false.
                        result = new ScriptingProcess().Go(connectionData, destination, configFilePath);
                        if (result == false)
                        {
                            break;
                        }
                    }
                }
                else
                {
                    result = new ScriptingProcess().Go(connectionData, destination, configFile);
                }
            }
            catch (Exception ex)
            {
                // Exceptions that Go does not catch itself, such as those from loading the profile
                // or the schema, arrive here and make the run exit with 1.
                Console.WriteLine(StaticLocalizer.Localize("Configuration error: {0}", ex.Message));
                result = false;
            }

            if (pause)
            {
                Console.WriteLine(StaticLocalizer.Localize("Press the enter key to continue..."));
                Console.ReadLine();
            }

            // A false result maps to exit code 1 so that calling scripts can detect a failed run.
            return result ? 0 : 1;
        }

        /// <summary>
        /// Switch names are printed literally while their descriptions go through the localizer;
        /// /JsonToYaml is not listed.
        /// </summary>
        static void DisplayHelp()
        {
            Console.WriteLine(StaticLocalizer.Localize("Syntax: {0}", @"SSGC.exe <options>"));
            Console.WriteLine("/Pause:     " + StaticLocalizer.Localize("Pauses after completion."));
            Console.WriteLine("/Server:    " + StaticLocalizer.Localize("The name of the SQL Server from which to generate scripts."));
            Console.WriteLine("/Database:  " + StaticLocalizer.Localize("The name of the database from which to generate scripts."));
            Console.WriteLine("/User:      " + StaticLocalizer.Localize("The login to use with SQL Server authentication. When not specified, integrated Windows authentication is used."));
            Console.WriteLine("/Password:  " + StaticLocalizer.Localize("The password for the login, if any."));
            Console.WriteLine("/Output:    " + StaticLocalizer.Localize("The output folder (or file), instead of the one in the configuration file."));
            Console.WriteLine("/Language:  " + StaticLocalizer.Localize("The language of the messages, e.g. de or pt-BR. Defaults to the Windows language."));
            Console.WriteLine("/Config:    " + StaticLocalizer.Localize("The configuration file (.yaml or .json), or a folder containing .yaml configuration files, which specifies how scripts are generated."));
        }
    }
}
