/*
 * Runs the SSGC console program the way a user does and captures what it prints. Tests either
 * invoke its assembly entry point with arguments or call ScriptingProcess.Go directly. Capture
 * swaps Console.Out for a StringWriter around a run, which is why test parallelization is off.
 * Dispose puts the default Localizer back to English because /Language changes it for the whole
 * process.
 */
using SSGC;
using Xunit;
using ZALRANEX.ADO;

// Console output and the default Localizer are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZALRANEX.Tests
{
    /// <summary>
    /// SSGC run as a user runs it, through its Main and ScriptingProcess.Go.
    /// </summary>
    public class SsgcTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder,
        /// deleted with its contents in Dispose.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Localizer.Default.SetLanguage("en");
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Returns the run's result together with everything written to Console.Out meanwhile. The
        /// finally block restores the original writer even when run throws.
        /// </summary>
        internal static (int ExitCode, string Output) Capture(Func<int> run)
        {
            var output = new StringWriter();
            var original = Console.Out;
            Console.SetOut(output);
            try
            {
                return (run(), output.ToString());
            }
            finally
            {
                Console.SetOut(original);
            }
        }

        /// <summary>
        /// Invokes Main by reflection, and its return value is the exit code the tests check. An
        /// exception thrown inside Main arrives wrapped in TargetInvocationException.
        /// </summary>
        private static (int ExitCode, string Output) Run(params string[] args)
            => Capture(() => (int)typeof(ScriptingProcess).Assembly.EntryPoint!.Invoke(null, new object[] { args })!);

        private string Write(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void Help_lists_every_option_with_no_arguments_and_with_its_switches()
        {
            // No arguments, /?, /Help and -? all print the help and exit with 0.
            foreach (var args in new[] { new string[0], new[] { "/?" }, new[] { "/Help" }, new[] { "-?" } })
            {
                var (exitCode, output) = Run(args);

                Assert.Equal(0, exitCode);
                foreach (var option in new[] { "/Pause:", "/Server:", "/Database:", "/User:", "/Password:", "/Output:", "/Language:", "/Config:" })
                {
                    Assert.Contains(option, output);
                }
            }
        }

        [Fact]
        public void JsonToYaml_writes_a_profile_that_Config_loads()
        {
            string json = Write("profile.json", """
                {
                  "ConnectionInfo": { "ServerName": "db1", "DatabaseName": "Shop", "Username": "sa" },
                  "ScriptTypes": { "ScriptTables": true, "ScriptData": true },
                  "ScriptSchemaList": [ "dbo.*" ],
                  "ScriptDataExplicitExclude": true,
                  "ScriptDataList": [ "dbo.Log" ],
                  "DestinationOptions": { "DestinationPath": "out", "ScriptToIndividualFiles": true }
                }
                """);

            // The converted profile is written next to the source, with .yaml appended to the full
            // file name.
            var (exitCode, output) = Run("/JsonToYaml:" + json);

            Assert.Equal(0, exitCode);
            Assert.Contains("Complete", output);
            var profile = GenerationProfile.Load(json + ".yaml");
            Assert.Equal("db1", profile.ConnectionInfo.ServerName);
            Assert.Equal("Shop", profile.ConnectionInfo.DatabaseName);
            Assert.True(profile.ScriptTypes.ScriptData);
            Assert.True(profile.ScriptDataExplicitExclude);
            Assert.Equal(new[] { "dbo.*" }, profile.ScriptSchemaList);
            Assert.True(profile.DestinationOptions.ScriptToIndividualFiles);
        }

        [Fact]
        public void Checks_made_before_any_connection_stop_the_run_with_their_message()
        {
            string both = Write("both.yaml", "ConnectionInfo:\n  ServerName: db1\n  DatabaseName: Shop\nCodeScriptingOptions:\n  ScriptBasicPropertyConstructs: true\n  ScriptFullPropertyConstructs: true\n");
            string noServer = Write("noserver.yaml", "ConnectionInfo:\n  DatabaseName: Shop\n");
            string noDatabase = Write("nodatabase.yml", "ConnectionInfo:\n  ServerName: db1\n");

            // Go returns false when a check fails, and the lambda turns that into 1. Setting both
            // property construct styles is rejected before any connection.
            var (result, output) = Capture(() => new ScriptingProcess().Go(new SQLConnectionAttributes(), string.Empty, both) ? 0 : 1);
            Assert.Equal(1, result);
            Assert.Contains("ScriptBasicPropertyConstructs and ScriptFullPropertyConstructs are mutually exclusive", output);

            (result, output) = Capture(() => new ScriptingProcess().Go(new SQLConnectionAttributes(), string.Empty, noServer) ? 0 : 1);
            Assert.Equal(1, result);
            Assert.Contains("A server name was not specified.", output);

            (result, output) = Capture(() => new ScriptingProcess().Go(new SQLConnectionAttributes(), string.Empty, noDatabase) ? 0 : 1);
            Assert.Contains("A database name was not specified.", output);

            // Through Main, an unsupported extension and a missing .yaml file both end with exit
            // code 1 and a "Configuration error:" message.
            var (exitCode, text) = Run("/Config:" + Write("profile.txt", string.Empty));
            Assert.Equal(1, exitCode);
            Assert.Contains("Configuration error: The config file must have the extension .yaml or .json", text);

            (exitCode, text) = Run("/Config:" + Path.Combine(folder, "missing.yaml"));
            Assert.Equal(1, exitCode);
            Assert.Contains("Configuration error:", text);
        }

        [Fact]
        public void A_missing_destination_is_only_a_message_and_the_run_goes_on_to_its_connection()
        {
            string profile = Write("p.yaml", "ConnectionInfo:\n  ServerName: localhost,1\n  DatabaseName: Shop\nScriptSchemaList:\n- '*'\n");

            // The profile has a server and database but no destination, and the login comes from
            // the command line.
            var (exitCode, output) = Run("/Config:" + profile, "/User:sa", "/Password:secret");

            // The missing destination is printed without stopping the run. The run goes on to load
            // the schema, then ends with a configuration error and exit code 1.
            Assert.Equal(1, exitCode);
            Assert.Contains("A destination path was not specified.", output);
            Assert.Contains("Loading schema definition.", output);
            Assert.Contains("Configuration error:", output);
        }

        [Fact]
        public void A_folder_without_profiles_prints_its_message_and_fails()
        {
            // A folder given to /Config is searched for profiles, and this one holds none.
            var (exitCode, output) = Run("/Config:" + folder);

            Assert.Equal(1, exitCode);
            Assert.Contains("no config files found in the specified directory", output);
        }

        [Fact]
        public void Language_changes_the_messages_printed_after_it()
        {
            var (_, english) = Run("/?");
            // /Language applies to what is printed after it, so the help comes out in German.
            var (_, german) = Run("/Language:de", "/?");

            Assert.Contains("Pauses after completion.", english);
            Assert.Contains("Hält nach dem Abschluss an.", german);
            Assert.DoesNotContain("Pauses after completion.", german);
        }
    }
}
