using ZALRANEX;
using System;
using System.Collections.Generic;

namespace SSGUI.Classes
{
    /// <summary>
    /// A tree node for one database object or folder. Its four flags hold the selection for every
    /// option at once; the checkbox shows only the current option's.
    /// </summary>
    public class ObjectTreeNode : System.Windows.Forms.TreeNode
    {
        #region Properties

        /// <summary>
        /// In relational databases you group tables, views, triggers, stored procedures, and other objects into schemas.
        /// A schema is effectively a namespace, so graphically speaking, it's the equivalent of a folder or directory.
        /// </summary>
        public string? Schema
        {
            // Together with Type and the node's Name, this is what profiles use to look up and
            // match the object.
            get; set;
        }

        /// <summary>
        /// If true, then don't update an existing tables data.
        /// </summary>
        public bool DoNotUpdateExistingData
        {
            get; set;
        } = false;

        /// <summary>
        /// Whether to save data for selected tables.
        /// </summary>
        public bool ExportData
        {
            get; set;
        } = false;

        /// <summary>
        /// Whether to save C# files for selected tables.
        /// </summary>
        public bool ExportCSharpModels
        {
            get; set;
        } = false;

        /// <summary>
        /// Whether to save the schema for selected objects.
        /// </summary>
        public bool ExportSchema
        {
            get; set;
        } = false;

        /// <summary>
        /// Type of name for this node, what kind of object is it?
        /// </summary>
        public BasicSQLObjectType Type
        {
            get; set;
        }

        public string? SourceText
        {
            get; set;
        }

        /// <summary>
        /// The node's original children, kept so that clearing the search filter can put a
        /// folder back exactly as it was rather than reloading it from the server.
        /// </summary>
        public List<ObjectTreeNode>? AllChildren
        {
            // Null means never captured: Enumerate then falls back to Nodes, and ApplyFilter
            // leaves the node alone.
            get; set;
        }

        #endregion

        #region Selection per filter option

        //The tree shows the selection for one option at a time, so each node remembers all of
        //them and the selection that was made for another option is never lost when the
        //option is changed.

        public bool GetFlag(ObjectTreeNodeOption option) => option switch
        {
            ObjectTreeNodeOption.ExportSchema => ExportSchema,
            ObjectTreeNodeOption.ExportData => ExportData,
            ObjectTreeNodeOption.DataAndSchema => ExportSchema && ExportData,
            ObjectTreeNodeOption.DoNotUpdateExistingData => DoNotUpdateExistingData,
            ObjectTreeNodeOption.ExportCSharpModels => ExportCSharpModels,
            _ => false
        };

        /// <summary>
        /// An option not listed changes nothing, and GetFlag returns false for it.
        /// </summary>
        public void SetFlag(ObjectTreeNodeOption option, bool value)
        {
            switch (option)
            {
                case ObjectTreeNodeOption.ExportSchema: ExportSchema = value; break;
                case ObjectTreeNodeOption.ExportData: ExportData = value; break;
                // DataAndSchema is not a flag of its own. With schema set and data not, it shows
                // unticked; ticking sets both, and unticking also clears a schema chosen under
                // ExportSchema.
                case ObjectTreeNodeOption.DataAndSchema: ExportSchema = value; ExportData = value; break;
                case ObjectTreeNodeOption.DoNotUpdateExistingData: DoNotUpdateExistingData = value; break;
                case ObjectTreeNodeOption.ExportCSharpModels: ExportCSharpModels = value; break;
            }
        }

        /// <summary>
        /// Any object can be checked for its schema alone; every other option applies only
        /// to tables and to the folders that hold them.
        /// </summary>
        public bool IsAllowedIn(ObjectTreeNodeOption option)
            => option == ObjectTreeNodeOption.ExportSchema
               || Type == BasicSQLObjectType.Table || Type == BasicSQLObjectType.Folder;

        #endregion
    }
}
