/*
 * Guards the contract between the embedded SQL scripts and the code that reads their results. Each
 * script is loaded by resource path and must contain the column aliases or parameter its reader
 * expects.
 */
using NTDLS.EmbeddedResource;
using Xunit;

namespace ZALRANEX.Tests
{
    public class EmbeddedScriptTests
    {
        [Fact]
        public void The_embedded_scripts_return_the_columns_their_readers_read()
        {
            // Keys are file names under the Scripts resource folder. Values are substrings, mostly
            // "AS alias" fragments, so renaming an alias in a script fails here.
            var columns = new Dictionary<string, string[]>
            {
                ["GetEngineEdition.sql"] = new[] { "AZURE" },
                ["GetDatabaseSchemas.sql"] = new[] { "AS SchemaName", "AS PrincipalName" },
                ["GetDatabaseUsers_2012_Plus.sql"] = new[] { "AS SchemaName", "AS UserName" },
                ["GetDatabaseUsers_2005_2008.sql"] = new[] { "AS SchemaName", "AS UserName" },
                ["GetUserDefinedTypes_2008_Plus.sql"] = new[] { "AS SchemaName", "AS TypeName" },
                ["GetUserDefinedTypes_2005.sql"] = new[] { "AS SchemaName", "AS TypeName" },
                ["GetXMLSchemaCollections.sql"] = new[] { "AS SchemaName", "AS CollectionName" },
                ["GetDatabaseObjects.sql"] = new[] { "@Type", "AS SchemaName", "AS ObjectName" },
                ["GetDependencies.sql"] = new[] { "AS ReferencingObject", "AS BaseObject", "AS Source" }
            };

            foreach (var script in columns)
            {
                string text = EmbeddedResourceReader.LoadText(@"Scripts\" + script.Key);
                // Assert.All checks every fragment of a script and reports all that are missing,
                // not only the first.
                Assert.All(script.Value, o => Assert.Contains(o, text));
            }
        }
    }
}
