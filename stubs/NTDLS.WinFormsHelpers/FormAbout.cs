// Stand-in for NTDLS.WinFormsHelpers, which no package registry serves: the About box with the
// versions of the program's components and a link. It holds only the members the program calls:
// see README.md.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NTDLS.WinFormsHelpers.Forms
{
    public class FormAbout : Form
    {
        private readonly LinkLabel linkLabel;

        /// <summary>
        /// Lists the assemblies in the program's folder, all of them with listAllAssemblies,
        /// otherwise those the filter takes; description is shown under the title when given.
        /// </summary>
        public FormAbout(string title, Icon icon, Image logo, bool listAllAssemblies, string description, Func<AssemblyName, FileVersionInfo, bool> filter)
        {
            Text = title;
            Icon = icon;
            ClientSize = new Size(460, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            var picture = new PictureBox { Image = logo, Location = new Point(12, 12), Size = new Size(128, 128), SizeMode = PictureBoxSizeMode.Zoom };
            var labelTitle = new Label { Text = title + (string.IsNullOrEmpty(description) ? string.Empty : Environment.NewLine + description), Location = new Point(150, 12), Size = new Size(298, 40) };
            var listVersions = new ListView { View = View.Details, Location = new Point(150, 56), Size = new Size(298, 190), HeaderStyle = ColumnHeaderStyle.Nonclickable };
            listVersions.Columns.Add("Component", 180);
            listVersions.Columns.Add("Version", 100);
            linkLabel = new LinkLabel { Location = new Point(150, 254), Size = new Size(298, 20) };
            linkLabel.LinkClicked += (sender, e) => Process.Start(new ProcessStartInfo((string)linkLabel.Tag) { UseShellExecute = true });
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(373, 270), Size = new Size(75, 23) };

            foreach (var path in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory).Where(o => o.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || o.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)).OrderBy(o => o))
            {
                try
                {
                    var assemblyName = AssemblyName.GetAssemblyName(path);
                    var versionInfo = FileVersionInfo.GetVersionInfo(path);
                    if (listAllAssemblies || filter == null || filter(assemblyName, versionInfo))
                    {
                        listVersions.Items.Add(new ListViewItem(new[] { assemblyName.Name, versionInfo.ProductVersion ?? assemblyName.Version.ToString() }));
                    }
                }
                catch (BadImageFormatException)
                {
                    // A native library has no assembly name.
                }
            }

            Controls.AddRange(new Control[] { picture, labelTitle, listVersions, linkLabel, buttonOk });
            AcceptButton = buttonOk;
        }

        /// <summary>
        /// Shows the link text, which opens url when clicked.
        /// </summary>
        public void SetLinkURL(string text, string url)
        {
            linkLabel.Text = text;
            linkLabel.Tag = url;
        }
    }
}
