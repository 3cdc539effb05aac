namespace SSGUI.Forms
{
    partial class FormGenerate
    {
        private System.ComponentModel.IContainer? components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGenerate));
            listViewLog = new ListView();
            columnHeaderText = new ColumnHeader();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // listViewLog
            // 
            listViewLog.Columns.AddRange(new ColumnHeader[] { columnHeaderText });
            listViewLog.Location = new Point(14, 14);
            listViewLog.Margin = new Padding(4, 3, 4, 3);
            listViewLog.Name = "listViewLog";
            listViewLog.Size = new Size(669, 376);
            listViewLog.TabIndex = 11;
            listViewLog.UseCompatibleStateImageBehavior = false;
            listViewLog.View = View.Details;
            // 
            // columnHeaderText
            // 
            columnHeaderText.Text = "Text";
            columnHeaderText.Width = 657;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(581, 396);
            buttonCancel.Margin = new Padding(4, 3, 4, 3);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(102, 23);
            buttonCancel.TabIndex = 13;
            buttonCancel.Text = "Cancel";
            buttonCancel.Click += buttonCancel_Click;
            // 
            // FormGenerate
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(696, 428);
            Controls.Add(buttonCancel);
            Controls.Add(listViewLog);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormGenerate";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Generating Scripts";
            FormClosing += FormGenerate_FormClosing;
            Shown += FormGenerate_Shown;
            ResumeLayout(false);
        }

        private ListView listViewLog;
        private ColumnHeader columnHeaderText;
        private Button buttonCancel;
    }
}
