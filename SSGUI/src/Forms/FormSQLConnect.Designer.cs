namespace SSGUI.Forms
{
    partial class FormSQLConnect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSQLConnect));
            pictureBoxLogin = new PictureBox();
            labelServer = new Label();
            comboBoxServer = new ComboBox();
            labelAuthentication = new Label();
            comboBoxAuthentication = new ComboBox();
            labelUsername = new Label();
            textBoxUsername = new TextBox();
            labelPassword = new Label();
            textBoxPassword = new TextBox();
            labelDatabase = new Label();
            textBoxDatabase = new TextBox();
            checkBoxEncrypt = new CheckBox();
            buttonConnect = new Button();
            buttonCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogin).BeginInit();
            SuspendLayout();
            // 
            // pictureBoxLogin
            // 
            pictureBoxLogin.Image = Resources.Resource.Login;
            pictureBoxLogin.Location = new Point(12, 12);
            pictureBoxLogin.Name = "pictureBoxLogin";
            pictureBoxLogin.Size = new Size(64, 64);
            pictureBoxLogin.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBoxLogin.TabIndex = 0;
            pictureBoxLogin.TabStop = false;
            // 
            // labelServer
            // 
            labelServer.Location = new Point(90, 15);
            labelServer.Name = "labelServer";
            labelServer.Size = new Size(110, 23);
            labelServer.TabIndex = 1;
            labelServer.Text = "Server name:";
            // 
            // comboBoxServer
            // 
            comboBoxServer.FormattingEnabled = true;
            comboBoxServer.Location = new Point(206, 12);
            comboBoxServer.Name = "comboBoxServer";
            comboBoxServer.Size = new Size(230, 23);
            comboBoxServer.TabIndex = 2;
            comboBoxServer.SelectionChangeCommitted += comboBoxServer_SelectionChangeCommitted;
            // 
            // labelAuthentication
            // 
            labelAuthentication.Location = new Point(90, 44);
            labelAuthentication.Name = "labelAuthentication";
            labelAuthentication.Size = new Size(110, 23);
            labelAuthentication.TabIndex = 3;
            labelAuthentication.Text = "Authentication:";
            // 
            // comboBoxAuthentication
            // 
            comboBoxAuthentication.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAuthentication.FormattingEnabled = true;
            comboBoxAuthentication.Location = new Point(206, 41);
            comboBoxAuthentication.Name = "comboBoxAuthentication";
            comboBoxAuthentication.Size = new Size(230, 23);
            comboBoxAuthentication.TabIndex = 4;
            comboBoxAuthentication.SelectedIndexChanged += comboBoxAuthentication_SelectedIndexChanged;
            // 
            // labelUsername
            // 
            labelUsername.Location = new Point(90, 73);
            labelUsername.Name = "labelUsername";
            labelUsername.Size = new Size(110, 23);
            labelUsername.TabIndex = 5;
            labelUsername.Text = "User name:";
            // 
            // textBoxUsername
            // 
            textBoxUsername.Location = new Point(206, 70);
            textBoxUsername.Name = "textBoxUsername";
            textBoxUsername.Size = new Size(230, 23);
            textBoxUsername.TabIndex = 6;
            // 
            // labelPassword
            // 
            labelPassword.Location = new Point(90, 102);
            labelPassword.Name = "labelPassword";
            labelPassword.Size = new Size(110, 23);
            labelPassword.TabIndex = 7;
            labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            textBoxPassword.Location = new Point(206, 99);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.PasswordChar = '*';
            textBoxPassword.Size = new Size(230, 23);
            textBoxPassword.TabIndex = 8;
            // 
            // labelDatabase
            // 
            labelDatabase.Location = new Point(90, 131);
            labelDatabase.Name = "labelDatabase";
            labelDatabase.Size = new Size(110, 23);
            labelDatabase.TabIndex = 9;
            labelDatabase.Text = "Database:";
            // 
            // textBoxDatabase
            // 
            textBoxDatabase.Location = new Point(206, 128);
            textBoxDatabase.Name = "textBoxDatabase";
            textBoxDatabase.Size = new Size(230, 23);
            textBoxDatabase.TabIndex = 10;
            // 
            // checkBoxEncrypt
            // 
            checkBoxEncrypt.AutoSize = true;
            checkBoxEncrypt.Location = new Point(206, 157);
            checkBoxEncrypt.Name = "checkBoxEncrypt";
            checkBoxEncrypt.Size = new Size(130, 19);
            checkBoxEncrypt.TabIndex = 11;
            checkBoxEncrypt.Text = "Encrypt connection";
            checkBoxEncrypt.UseVisualStyleBackColor = true;
            // 
            // buttonConnect
            // 
            buttonConnect.Location = new Point(260, 190);
            buttonConnect.Name = "buttonConnect";
            buttonConnect.Size = new Size(85, 27);
            buttonConnect.TabIndex = 12;
            buttonConnect.Text = "Connect";
            buttonConnect.UseVisualStyleBackColor = true;
            buttonConnect.Click += buttonConnect_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(351, 190);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(85, 27);
            buttonCancel.TabIndex = 13;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormSQLConnect
            // 
            AcceptButton = buttonConnect;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(448, 229);
            Controls.Add(buttonCancel);
            Controls.Add(buttonConnect);
            Controls.Add(checkBoxEncrypt);
            Controls.Add(textBoxDatabase);
            Controls.Add(labelDatabase);
            Controls.Add(textBoxPassword);
            Controls.Add(labelPassword);
            Controls.Add(textBoxUsername);
            Controls.Add(labelUsername);
            Controls.Add(comboBoxAuthentication);
            Controls.Add(labelAuthentication);
            Controls.Add(comboBoxServer);
            Controls.Add(labelServer);
            Controls.Add(pictureBoxLogin);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSQLConnect";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Connect to SQL Server";
            ((System.ComponentModel.ISupportInitialize)pictureBoxLogin).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private PictureBox pictureBoxLogin;
        private Label labelServer;
        private ComboBox comboBoxServer;
        private Label labelAuthentication;
        private ComboBox comboBoxAuthentication;
        private Label labelUsername;
        private TextBox textBoxUsername;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Label labelDatabase;
        private TextBox textBoxDatabase;
        private CheckBox checkBoxEncrypt;
        private Button buttonConnect;
        private Button buttonCancel;
    }
}
