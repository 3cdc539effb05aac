using ZALRANEX;
using ZALRANEX.Attributes;

namespace SSGUI.Classes
{
    /// <summary>
    /// The tree logic - profile matching and bulk checkbox toggling - is kept here, away from
    /// the form. It works on plain TreeNodes and text, so it has no SqlConnection or form
    /// dependency and can be unit tested directly.
    /// </summary>
    public static class ObjectTreeLogic
    {
        /// <summary>
        /// Remembers a node's original children so the search filter can put them back.
        /// </summary>
        public static void CaptureChildren(ObjectTreeNode node)
        {
            // This must run before ApplyFilter, which treats a node without AllChildren as having
            // nothing to filter. A leaf gets an empty list.
            node.AllChildren = node.Nodes.Cast<ObjectTreeNode>().ToList();

            foreach (var child in node.AllChildren)
            {
                CaptureChildren(child);
            }
        }

        /// <summary>
        /// Every node in the tree, including children hidden by the search filter.
        /// </summary>
        public static IEnumerable<ObjectTreeNode> Enumerate(IEnumerable<TreeNode> roots)
        {
            foreach (ObjectTreeNode node in roots)
            {
                yield return node;

                // AllChildren is preferred so nodes hidden by the filter are still visited; a node
                // never captured falls back to its visible Nodes. Every node must be an
                // ObjectTreeNode or the cast in the foreach throws.
                IEnumerable<TreeNode> children = node.AllChildren ?? node.Nodes.Cast<TreeNode>();
                foreach (var child in Enumerate(children.ToList()))
                {
                    yield return child;
                }
            }
        }

        /// <summary>Records a node's checkbox as a selection for the current option.</summary>
        public static void Apply(ObjectTreeNode node, ObjectTreeNodeOption mode)
        {
            // A node that does not apply to the option is forced unchecked, so a disallowed flag
            // is never recorded as true.
            if (!node.IsAllowedIn(mode))
            {
                node.Checked = false;
            }

            // For DataAndSchema this writes both the schema and the data flag.
            node.SetFlag(mode, node.Checked);
        }

        /// <summary>
        /// Checks or unchecks a node and everything beneath it, recording each one.
        /// </summary>
        public static void SetChildrenChecked(TreeNode node, bool isChecked, ObjectTreeNodeOption mode)
        {
            // Only the visible Nodes are walked, so children hidden by the filter keep their
            // earlier selection.
            foreach (ObjectTreeNode child in node.Nodes)
            {
                // Checked is set before Apply so that Apply can untick it again when the option
                // does not apply.
                child.Checked = isChecked;
                Apply(child, mode);
                SetChildrenChecked(child, isChecked, mode);
            }
        }

        /// <summary>
        /// Every remembered selection of every node, as checkboxes for the given option.
        /// </summary>
        public static void RestoreMode(IEnumerable<TreeNode> roots, ObjectTreeNodeOption mode)
        {
            foreach (var node in Enumerate(roots))
            {
                // Under DataAndSchema a box is ticked only when both flags are set.
                node.Checked = node.GetFlag(mode);
            }
        }

        /// <summary>
        /// Clears the selection for the given option on every node.
        /// </summary>
        public static void ClearAll(IEnumerable<TreeNode> roots, ObjectTreeNodeOption mode)
        {
            foreach (var node in Enumerate(roots))
            {
                node.SetFlag(mode, false);
                node.Checked = false;
            }
        }

        /// <summary>
        /// Filters the tree on the object name, the way SQL Server Management Studio's Object
        /// Explorer does.
        /// </summary>
        /// <remarks>
        /// The filter is wanted wherever it occurs in the node's text or its object key.
        /// </remarks>
        /// <returns>How many objects match.</returns>
        public static int ApplyFilter(ObjectTreeNode root, string filter)
        {
            filter = (filter ?? string.Empty).Trim();

            // An empty or all-space filter shows every captured child again.
            return ApplyFilter(root, filter, showAll: filter.Length == 0);
        }

        private static int ApplyFilter(ObjectTreeNode node, string filter, bool showAll)
        {
            if (node.AllChildren is null)
            {
                //No children have been captured, so there is nothing to filter.
                return 0;
            }

            int matches = 0;
            var visible = new List<TreeNode>();

            foreach (ObjectTreeNode child in node.AllChildren)
            {
                // A node with children is shown only when something beneath it is shown. When its
                // own name matches, showAll is passed down so all of its children appear. A node
                // with an empty captured list is matched as a leaf.
                if (child.AllChildren is { Count: > 0 })
                {
                    var inner = ApplyFilter(child, filter, showAll: showAll || Matches(child, filter));

                    // A matching folder with three leaf children returns 3; the folder itself is
                    // not counted.
                    if (inner > 0)
                    {
                        visible.Add(child);
                        matches += inner;
                    }
                }
                else if (showAll || Matches(child, filter))
                {
                    visible.Add(child);
                    matches++;
                }
            }

            //The children are only replaced when the visible set differs from what is shown.
            if (visible.Count != node.Nodes.Cast<TreeNode>().Count()
                || !visible.SequenceEqual(node.Nodes.Cast<TreeNode>()))
            {
                node.Nodes.Clear();
                node.Nodes.AddRange(visible.ToArray());
            }

            // Nodes are only expanded while filtering; clearing the filter neither expands nor
            // collapses anything.
            if (!showAll && matches > 0)
            {
                node.Expand();
            }

            return matches;
        }

        private static bool Matches(ObjectTreeNode node, string filter)
        {
            if (filter.Length == 0)
            {
                return true;
            }

            // Both the shown text and the object's profile key are searched, case-insensitively.
            return (node.Text ?? string.Empty).Contains(filter, StringComparison.OrdinalIgnoreCase)
                || GenerationProfile.GetKey(node.Type, node.Schema, node.Name).Contains(filter, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Ticks every node that the given profile selects, leaving the rest unticked, and
        /// records each one against the current option.
        /// </summary>
        public static void ApplyProfile(IEnumerable<TreeNode> roots, GenerationOptions profile, ObjectTreeNodeOption mode)
        {
            foreach (var node in Enumerate(roots))
            {
                // Folders are skipped here; their flags are derived from their children below.
                if (node.Type == BasicSQLObjectType.Folder)
                {
                    continue;
                }

                var selection = GenerationProfile.Resolve(profile, node.Type, node.Schema, node.Name);

                // All four flags are taken from the profile whatever the mode; RestoreMode then
                // shows the one for the current option.
                node.ExportSchema = selection.ExportSchema;
                node.ExportData = selection.ExportData;
                node.DoNotUpdateExistingData = selection.DoNotUpdateExistingData;
                node.ExportCSharpModels = selection.ExportCSharpModels;
            }

            //A folder reflects its objects, so its state cannot come out of the profile's
            //rules - they only name objects.
            foreach (ObjectTreeNode node in roots)
            {
                RecomputeFolders(node);
            }

            // This runs last so the checkboxes reflect the flags just set, folders included.
            RestoreMode(roots, mode);
        }

        /// <summary>
        /// A folder's flags follow its children.
        /// </summary>
        private static void RecomputeFolders(ObjectTreeNode node)
        {
            if (node.AllChildren is not { Count: > 0 })
            {
                return;
            }

            // Children are settled first, so a nested folder's flags are final before its parent
            // reads them.
            foreach (var child in node.AllChildren)
            {
                RecomputeFolders(child);
            }

            if (node.Type == BasicSQLObjectType.Folder)
            {
                // A folder is set when at least one child is, hidden children included, since
                // AllChildren is used.
                node.ExportSchema = node.AllChildren.Any(o => o.ExportSchema);
                node.ExportData = node.AllChildren.Any(o => o.ExportData);
                node.DoNotUpdateExistingData = node.AllChildren.Any(o => o.DoNotUpdateExistingData);
                node.ExportCSharpModels = node.AllChildren.Any(o => o.ExportCSharpModels);
            }
        }

        /// <summary>
        /// Every object the tree has a selection recorded for, as the profile holds them.
        /// </summary>
        /// <param name="includeFolders">
        /// A folder's flags follow its children, so they are normally left out to keep the
        /// profile small.
        /// </param>
        public static List<ObjectSelection> ToSelections(IEnumerable<TreeNode> roots, bool includeFolders = false)
        {
            // Only nodes with at least one flag set are kept, so an untouched object adds nothing
            // to the profile.
            return Enumerate(roots)
                .Where(o => includeFolders || o.Type != BasicSQLObjectType.Folder)
                .Where(o => o.ExportSchema || o.ExportData || o.DoNotUpdateExistingData || o.ExportCSharpModels)
                .Select(o => new ObjectSelection
                {
                    Name = o.Name,
                    Schema = o.Schema,
                    Type = o.Type,
                    ExportSchema = o.ExportSchema,
                    ExportData = o.ExportData,
                    DoNotUpdateExistingData = o.DoNotUpdateExistingData,
                    ExportCSharpModels = o.ExportCSharpModels
                })
                .ToList();
        }
    }
}
