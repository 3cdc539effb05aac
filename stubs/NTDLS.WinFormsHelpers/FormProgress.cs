// Stand-in for NTDLS.WinFormsHelpers, which no package registry serves: the progress box shown
// while the owner's work runs. It holds only the members the program calls: see README.md.
using System.Drawing;
using System.Windows.Forms;

namespace NTDLS.WinFormsHelpers.Forms
{
    public class FormProgress : Form
    {
        private readonly Label labelBody;

        public FormProgress()
        {
            labelBody = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            var progressBar = new ProgressBar { Dock = DockStyle.Bottom, Style = ProgressBarStyle.Marquee, Height = 18 };

            Controls.Add(labelBody);
            Controls.Add(progressBar);
            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = Application.ProductName;
        }

        /// <summary>
        /// The text shown above the progress bar.
        /// </summary>
        public string BodyText
        {
            get => labelBody.Text;
            set => labelBody.Text = value;
        }
    }
}
