/*
 * Runs one script generation. It loads options from a configuration file, or starts from defaults
 * when no path is given. It then overlays the non-empty command-line connection and destination
 * values and validates the result. Next it loads the database schema, narrows it to the selected
 * objects and passes everything to ScriptGeneration. Validation failures print a localized message
 * and return false, and an empty selection counts as success. Only exceptions from
 * ScriptGeneration are caught here; those from loading the profile or the schema reach the caller.
 */
using Newtonsoft.Json;
using ZALRANEX;
using ZALRANEX.ADO;
using ZALRANEX.Attributes;

namespace SSGC
{
    /// <summary>
    /// The engine that controls script generation
    /// </summary>
    public class ScriptingProcess
    {
        /// <summary>
        /// The method used to determine if a string is present in a list of possible values.
        /// </summary>
        public bool DoesKeyExist(List<string> values, string key)
        {
            // Passes both arguments unchanged to GenerationProfile.DoesKeyExist and returns its
            // answer.
            return GenerationProfile.DoesKeyExist(values, key);
        }

        /// <summary>
        /// The main method for generating the scripts for a configuration
        /// </summary>
        public bool Go(SQLConnectionAttributes defaultConnectionInfo, string destinationPath, string configFile)
        {
            var options = new GenerationOptions();

            // With an empty path the defaults are kept, so the server and database must then come
            // from the arguments.
            if (!string.IsNullOrEmpty(configFile))
            {
                options = GenerationProfile.Load(configFile);
            }

            //If args were passed in then override the config file values
            if (!string.IsNullOrEmpty(defaultConnectionInfo.Username))
            {
                // Only non-empty values override, so an empty argument never clears a value taken
                // from the configuration file.
                options.ConnectionInfo.Username = defaultConnectionInfo.Username;
            }
            if (!string.IsNullOrEmpty(defaultConnectionInfo.Password))
            {
                options.ConnectionInfo.Password = defaultConnectionInfo.Password;
            }
            if (!string.IsNullOrEmpty(defaultConnectionInfo.ServerName))
            {
                options.ConnectionInfo.ServerName = defaultConnectionInfo.ServerName;
            }
            if (!string.IsNullOrEmpty(defaultConnectionInfo.DatabaseName))
            {
                options.ConnectionInfo.DatabaseName = defaultConnectionInfo.DatabaseName;
            }
            if (!string.IsNullOrEmpty(destinationPath))
            {
                options.DestinationOptions.DestinationPath = destinationPath;
            }

            //Check for errors
            if (options.CodeScriptingOptions.ScriptBasicPropertyConstructs && options.CodeScriptingOptions.ScriptFullPropertyConstructs)
            {
                Console.WriteLine(StaticLocalizer.Localize("The options ScriptBasicPropertyConstructs and ScriptFullPropertyConstructs are mutually exclusive."));
                return false;
            }

            // Recomputed from the merged values, integrated security is used only when both user
            // name and password are null or empty. For example, a password from the file with no
            // user name still turns it off.
            options.ConnectionInfo.UseIntegratedSecurity = ((options.ConnectionInfo.Username == string.Empty || options.ConnectionInfo.Username == null) && 
                (options.ConnectionInfo.Password == string.Empty || options.ConnectionInfo.Password == null));

            if (options.ConnectionInfo.ServerName == null || options.ConnectionInfo.ServerName == string.Empty)
            {
                Console.WriteLine(StaticLocalizer.Localize("A server name was not specified."));
                return false;
            }

            if (options.ConnectionInfo.DatabaseName == null || options.ConnectionInfo.DatabaseName == string.Empty)
            {
                Console.WriteLine(StaticLocalizer.Localize("A database name was not specified."));
                return false;
            }

            // A missing destination prints a message but, unlike the server and database checks,
            // does not return.
            if (options.DestinationOptions.DestinationPath == null || options.DestinationOptions.DestinationPath == string.Empty)
            {
                Console.WriteLine(StaticLocalizer.Localize("A destination path was not specified."));
            }

            Console.WriteLine(StaticLocalizer.Localize("Loading schema definition."));
            // The schema is loaded with the validated connection settings, before selection,
            // because ResolveSelections works against this map.
            var schemaMap = SchemaEnumeration.LoadSchema(options);

            //Figure out what objects are going to be scripted out:
            GenerationProfile.ResolveSelections(options, schemaMap);

            // ResolveSelections fills ObjectSelections, and when it leaves none the run ends here
            // and still reports success.
            if (options.ObjectSelections.Count == 0)
            {
                Console.WriteLine(StaticLocalizer.Localize("Configuration eliminated all objects. There is nothing to do."));
                return true;
            }

            try
            {
                // A generation exception is reported by its message only and yields false, which
                // also stops Program's loop over a folder of configurations.
                ScriptGeneration sg = new ScriptGeneration(options);
                sg.Execute();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }

            return true;
        }
    }
}
