/*
 * Checks ObjectTreeLogic on a small tree with a root, a Tables folder holding two tables and a
 * Views folder holding one view. The tests tick objects in one mode, switch modes, filter the tree
 * and apply profiles. They then check both the check marks and the selections that ToSelections
 * produces. No form or database is needed.
 */
using SSGUI.Classes;
using Xunit;
using ZALRANEX;
using ZALRANEX.Attributes;

namespace SSGUI.Tests
{
    /// <summary>
    /// The object tree's selection, filter and profiles, on a tree built as FormMain builds it.
    /// </summary>
    public class ObjectTreeTests
    {
        /// <summary>
        /// The node text is schema and name, the same form that ToSelections reports as
        /// SchemaAndObject.
        /// </summary>
        private static ObjectTreeNode Node(BasicSQLObjectType type, string schema, string name)
            => new ObjectTreeNode { Type = type, Schema = schema, Name = name, Text = $"{schema}.{name}" };

        /// <summary>
        /// CaptureChildren runs after every node is in place, so it sees the full tree.
        /// </summary>
        private static ObjectTreeNode Tree(out ObjectTreeNode tables, out ObjectTreeNode views)
        {
            var root = new ObjectTreeNode { Text = "Shop", Type = BasicSQLObjectType.Folder };
            tables = new ObjectTreeNode { SourceText = "Tables", Text = "Tables", Type = BasicSQLObjectType.Folder };
            views = new ObjectTreeNode { SourceText = "Views", Text = "Views", Type = BasicSQLObjectType.Folder };
            tables.Nodes.Add(Node(BasicSQLObjectType.Table, "dbo", "Orders"));
            tables.Nodes.Add(Node(BasicSQLObjectType.Table, "dbo", "Log"));
            views.Nodes.Add(Node(BasicSQLObjectType.View, "dbo", "OrderTotals"));
            root.Nodes.Add(tables);
            root.Nodes.Add(views);
            ObjectTreeLogic.CaptureChildren(root);
            return root;
        }

        [Fact]
        public void Each_mode_keeps_its_own_ticks_and_data_modes_apply_to_tables_only()
        {
            var root = Tree(out var tables, out var views);
            var roots = new List<TreeNode> { root };

            // Ticking the root in ExportData mode marks both tables, while the view gets neither
            // the flag nor a tick.
            ObjectTreeLogic.SetChildrenChecked(root, true, ObjectTreeNodeOption.ExportData);
            Assert.True(((ObjectTreeNode)tables.Nodes[0]).ExportData);
            Assert.False(((ObjectTreeNode)views.Nodes[0]).ExportData);
            Assert.False(views.Nodes[0].Checked);

            // Switching to ExportSchema shows schema flags, and since no schema flag is set,
            // Orders is shown unticked.
            ObjectTreeLogic.RestoreMode(roots, ObjectTreeNodeOption.ExportSchema);
            Assert.False(tables.Nodes[0].Checked);
            ObjectTreeLogic.SetChildrenChecked(views, true, ObjectTreeNodeOption.ExportSchema);

            // Back in ExportData the earlier ticks return, and the view ticked for schema stays
            // unticked here.
            ObjectTreeLogic.RestoreMode(roots, ObjectTreeNodeOption.ExportData);
            Assert.True(tables.Nodes[1].Checked);
            Assert.False(views.Nodes[0].Checked);

            // Both flags make a tick under DataAndSchema, and ticking there sets both.
            ObjectTreeLogic.RestoreMode(roots, ObjectTreeNodeOption.DataAndSchema);
            // Orders has data but no schema flag yet, so it is unticked under DataAndSchema.
            Assert.False(tables.Nodes[0].Checked);
            tables.Nodes[0].Checked = true;
            ObjectTreeLogic.Apply((ObjectTreeNode)tables.Nodes[0], ObjectTreeNodeOption.DataAndSchema);
            Assert.True(((ObjectTreeNode)tables.Nodes[0]).ExportSchema);

            // With data cleared everywhere, only the schema flags on Orders and OrderTotals still
            // make selections.
            ObjectTreeLogic.ClearAll(roots, ObjectTreeNodeOption.ExportData);
            Assert.DoesNotContain(ObjectTreeLogic.Enumerate(roots), o => o.ExportData);
            Assert.Equal(new[] { "dbo.Orders", "dbo.OrderTotals" }, ObjectTreeLogic.ToSelections(roots).Select(o => o.SchemaAndObject));
        }

        [Fact]
        public void The_filter_hides_what_does_not_match_and_hidden_objects_keep_their_selection()
        {
            var root = Tree(out var tables, out var views);
            var roots = new List<TreeNode> { root };
            ObjectTreeLogic.SetChildrenChecked(root, true, ObjectTreeNodeOption.ExportSchema);

            // The match ignores case and returns the number of objects left visible, one here;
            // Views is removed because nothing under it matches.
            Assert.Equal(1, ObjectTreeLogic.ApplyFilter(root, "LOG"));
            Assert.Equal(new[] { "Tables" }, root.Nodes.Cast<TreeNode>().Select(o => o.Text));
            Assert.Equal(new[] { "dbo.Log" }, tables.Nodes.Cast<TreeNode>().Select(o => o.Text));

            // Unticking what is shown leaves the hidden objects ticked.
            ObjectTreeLogic.SetChildrenChecked(root, false, ObjectTreeNodeOption.ExportSchema);
            // Orders and OrderTotals were hidden when the root was unticked, so they keep the
            // schema tick set at the start.
            Assert.Equal(new[] { "dbo.Orders", "dbo.OrderTotals" }, ObjectTreeLogic.ToSelections(roots).Select(o => o.SchemaAndObject));

            // A matching folder shows all it holds; an empty filter shows everything again.
            Assert.Equal(2, ObjectTreeLogic.ApplyFilter(root, " tables "));
            // An empty filter brings back all three objects and both folders.
            Assert.Equal(3, ObjectTreeLogic.ApplyFilter(root, string.Empty));
            Assert.Equal(2, root.Nodes.Count);
            Assert.Equal(2, tables.Nodes.Count);
        }

        [Fact]
        public void A_profile_ticks_what_it_selects_and_its_folders_follow()
        {
            var root = Tree(out var tables, out var views);
            var roots = new List<TreeNode> { root };
            // The schema list matches dbo.Orders but not dbo.OrderTotals. With explicit exclude,
            // data covers every table except dbo.Log.
            var profile = new GenerationOptions
            {
                ScriptSchemaList = new List<string> { "*Orders" },
                ScriptDataExplicitExclude = true,
                ScriptDataList = new List<string> { "dbo.Log" }
            };

            ObjectTreeLogic.ApplyProfile(roots, profile, ObjectTreeNodeOption.ExportData);

            // Log gets neither schema nor data, so it stays unticked; Orders has both.
            Assert.True(tables.Nodes[0].Checked);
            Assert.False(tables.Nodes[1].Checked);
            // The Tables folder is ticked because one of its children is ticked. Views is not
            // ticked because none of its children is.
            Assert.True(tables.Checked);
            Assert.False(views.Checked);
            var selections = ObjectTreeLogic.ToSelections(roots);
            Assert.Equal(new[] { "dbo.Orders" }, selections.Select(o => o.SchemaAndObject));
            Assert.True(selections[0].ExportSchema && selections[0].ExportData);
            // With folders included, two folder entries are added to the one object.
            Assert.Equal(3, ObjectTreeLogic.ToSelections(roots, includeFolders: true).Count);
        }
    }
}
