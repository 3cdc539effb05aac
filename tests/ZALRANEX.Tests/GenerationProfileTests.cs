/*
 * Exercises GenerationProfile, which decides for each database object whether to script its
 * schema, its data and a C# model. The tests cover the key built for an object, wildcard matching
 * of keys against include or exclude lists, resolving options into per-object flags, and saving
 * and loading profiles as YAML or JSON. Save rewrites resolved ObjectSelections back into the list
 * options, so a loaded profile carries exact keys and no selections.
 */
using Xunit;
using ZALRANEX.Attributes;

namespace ZALRANEX.Tests
{
    public class GenerationProfileTests
    {
        [Fact]
        public void Keys_name_schemas_by_schema_users_by_name_and_the_rest_by_schema_and_name()
        {
            // A schema's key is its schema argument alone, and a user's key is its name alone.
            // Every other type joins schema and name with a dot, and an empty schema leaves just
            // the name.
            Assert.Equal("sales", GenerationProfile.GetKey(BasicSQLObjectType.Schema, "sales", "dbo"));
            Assert.Equal("app_user", GenerationProfile.GetKey(BasicSQLObjectType.User, "dbo", "app_user"));
            Assert.Equal("dbo.Orders", GenerationProfile.GetKey(BasicSQLObjectType.Table, "dbo", "Orders"));
            Assert.Equal("Orders", GenerationProfile.GetKey(BasicSQLObjectType.Table, "", "Orders"));
        }

        [Fact]
        public void Wildcards_match_all_start_end_and_inside_ignoring_case()
        {
            // Matching ignores case. A star may stand at the start, at the end, at both, or alone
            // for everything. A key without a star must match whole, so "dbo.Order" misses
            // "dbo.Orders". A null list matches nothing.
            Assert.True(GenerationProfile.DoesKeyExist(new List<string> { "*" }, "dbo.Orders"));
            Assert.True(GenerationProfile.DoesKeyExist(new List<string> { "DBO.*" }, "dbo.Orders"));
            Assert.True(GenerationProfile.DoesKeyExist(new List<string> { "*ders" }, "dbo.Orders"));
            Assert.True(GenerationProfile.DoesKeyExist(new List<string> { "*ORD*" }, "dbo.Orders"));
            Assert.True(GenerationProfile.DoesKeyExist(new List<string> { "x", "dbo.orders" }, "dbo.Orders"));
            Assert.False(GenerationProfile.DoesKeyExist(new List<string> { "dbo.Order" }, "dbo.Orders"));
            Assert.False(GenerationProfile.DoesKeyExist(new List<string> { "sales.*" }, "dbo.Orders"));
            Assert.False(GenerationProfile.DoesKeyExist(null, "dbo.Orders"));
        }

        [Fact]
        public void Explicit_exclude_inverts_the_lists_and_data_applies_to_tables_only()
        {
            // With ExplicitExclude set, a list names what to leave out, so dbo.Log is skipped and
            // dbo.Orders kept. The C# model list keeps its include sense, and "dbo.*" selects both
            // tables.
            var options = new GenerationOptions
            {
                ScriptSchemaExplicitExclude = true,
                ScriptSchemaList = new List<string> { "dbo.Log" },
                ScriptDataExplicitExclude = true,
                ScriptDataList = new List<string> { "dbo.Log" },
                ScriptCSharpModelsList = new List<string> { "dbo.*" }
            };

            var orders = GenerationProfile.Resolve(options, BasicSQLObjectType.Table, "dbo", "Orders");
            var log = GenerationProfile.Resolve(options, BasicSQLObjectType.Table, "dbo", "Log");
            // The view gets its schema but no data or C# model, although both of those lists would
            // admit it.
            var view = GenerationProfile.Resolve(options, BasicSQLObjectType.View, "dbo", "OrderTotals");

            Assert.True(orders.ExportSchema && orders.ExportData && orders.ExportCSharpModels);
            Assert.False(log.ExportSchema || log.ExportData);
            Assert.True(view.ExportSchema);
            Assert.False(view.ExportData || view.ExportCSharpModels);

            var objects = new List<DatabaseEnumerationObject>
            {
                new DatabaseEnumerationObject { Schema = "dbo", Name = "Orders", Type = BasicSQLObjectType.Table },
                new DatabaseEnumerationObject { Schema = "dbo", Name = "Log", Type = BasicSQLObjectType.Table }
            };
            // Fills options.ObjectSelections with one entry per enumerated object, in input order.
            GenerationProfile.ResolveSelections(options, objects);
            Assert.Equal(new[] { "dbo.Orders", "dbo.Log" }, options.ObjectSelections.Select(o => o.SchemaAndObject));
            Assert.True(options.ObjectSelections[1].ExportCSharpModels);
        }

        [Fact]
        public void Save_turns_selections_into_exact_keys_and_Load_reads_them_back()
        {
            // The assertions below show that Save ignores the old ScriptSchemaList and clears the
            // exclude flag. It writes each selection's key into the list for every export the
            // selection has, drops the password, and leaves no selections for Load to read.
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "profile.yml");
            var options = new GenerationOptions { ScriptSchemaExplicitExclude = true, ScriptSchemaList = new List<string> { "ignored" } };
            options.ConnectionInfo.ServerName = "db1";
            options.ConnectionInfo.Password = "secret";
            options.ScriptTypes.ScriptViews = true;
            options.ObjectSelections.Add(new ObjectSelection { Schema = "dbo", Name = "Orders", Type = BasicSQLObjectType.Table, ExportSchema = true, ExportData = true });
            // The key of this schema selection is its schema, "sales", not its name.
            options.ObjectSelections.Add(new ObjectSelection { Schema = "sales", Name = "dbo", Type = BasicSQLObjectType.Schema, ExportSchema = true });

            GenerationProfile.Save(options, path);
            var loaded = GenerationProfile.Load(path);

            Assert.Equal("db1", loaded.ConnectionInfo.ServerName);
            Assert.Null(loaded.ConnectionInfo.Password);
            Assert.True(loaded.ScriptTypes.ScriptViews);
            Assert.False(loaded.ScriptSchemaExplicitExclude);
            Assert.Equal(new[] { "dbo.Orders", "sales" }, loaded.ScriptSchemaList);
            Assert.Equal(new[] { "dbo.Orders" }, loaded.ScriptDataList);
            Assert.Empty(loaded.ObjectSelections);
        }

        [Fact]
        public void Load_reads_json_and_refuses_other_extensions()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(folder, "p.json"), "{ \"ConnectionInfo\": { \"ServerName\": \"db1\" }, \"ScriptDataList\": [ \"dbo.*\" ] }");
            File.WriteAllText(Path.Combine(folder, "p.xml"), string.Empty);

            var loaded = GenerationProfile.Load(Path.Combine(folder, "p.json"));

            Assert.Equal("db1", loaded.ConnectionInfo.ServerName);
            Assert.Equal(new[] { "dbo.*" }, loaded.ScriptDataList);
            // Any other extension throws a plain Exception whose message points to the
            // /JsonToYaml: switch.
            var error = Assert.Throws<Exception>(() => GenerationProfile.Load(Path.Combine(folder, "p.xml")));
            Assert.Contains("/JsonToYaml:", error.Message);
        }
    }
}
