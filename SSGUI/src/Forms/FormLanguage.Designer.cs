namespace SSGUI.Forms
{
    partial class FormLanguage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLanguage));
            labelPrompt = new Label();
            listLanguages = new ListBox();
            cmdOk = new Button();
            cmdCancel = new Button();
            SuspendLayout();
            // 
            // labelPrompt
            // 
            labelPrompt.Location = new Point(12, 12);
            labelPrompt.Name = "labelPrompt";
            labelPrompt.Size = new Size(316, 34);
            labelPrompt.TabIndex = 0;
            labelPrompt.Text = "Choose the language of the user interface.";
            // 
            // listLanguages
            // 
            listLanguages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listLanguages.FormattingEnabled = true;
            listLanguages.IntegralHeight = false;
            listLanguages.Location = new Point(12, 49);
            listLanguages.Name = "listLanguages";
            listLanguages.Size = new Size(316, 300);
            listLanguages.TabIndex = 1;
            listLanguages.DoubleClick += listLanguages_DoubleClick;
            // 
            // cmdOk
            // 
            cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdOk.DialogResult = DialogResult.OK;
            cmdOk.Location = new Point(144, 361);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(88, 27);
            cmdOk.TabIndex = 2;
            cmdOk.Text = "Ok";
            cmdOk.UseVisualStyleBackColor = true;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new Point(240, 361);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(88, 27);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // FormLanguage
            // 
            AcceptButton = cmdOk;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new Size(340, 400);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(listLanguages);
            Controls.Add(labelPrompt);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(300, 300);
            Name = "FormLanguage";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Language";
            ResumeLayout(false);
        }

        private Label labelPrompt;
        private ListBox listLanguages;
        private Button cmdOk;
        private Button cmdCancel;
    }
}
