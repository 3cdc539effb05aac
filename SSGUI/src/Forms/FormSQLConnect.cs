/*
 * Runs the connect dialog: the constructor loads the saved settings and fills the authentication
 * choices and the list of remembered server names. SetConnectionInfo, or a server picked from that
 * list, fills the fields, and the ConnectionInfo property reads them back. On Connect the entries
 * are checked for a server and a database and then tested against the server. Only when the test
 * passes is the server remembered, the settings saved and the dialog closed with OK; Cancel closes
 * it through the button's DialogResult.
 */
using NTDLS.WinFormsHelpers;
using ZALRANEX;
using ZALRANEX.ADO;

namespace SSGUI.Forms
{
    /// <summary>
    /// Asks for the server, the database and the login, checks that they connect and remembers
    /// the server for the next time.
    /// </summary>
    public partial class FormSQLConnect : Form
    {
        /// <summary>
        /// Loaded once per form; the server list, the last-server lookup and RememberServer with
        /// Save all use this one instance, and the combo's items are filled from it only in the
        /// constructor.
        /// </summary>
        private readonly AppSettings settings = AppSettings.Load();

        public FormSQLConnect()
        {
            InitializeComponent();
            FormLocalizer.Apply(this);
            Theming.InitializeForm(this);

            // The list is filled here, since FormLocalizer leaves the items of a list alone.
            comboBoxAuthentication.Items.AddRange(new object[] { StaticLocalizer.Localize("Windows Authentication"), StaticLocalizer.Localize("SQL Server Authentication") });
            // Index 0 is Windows Authentication; setting it raises SelectedIndexChanged, so the
            // user name and password boxes start disabled.
            comboBoxAuthentication.SelectedIndex = 0;
            // Only the names go into the list; a picked name is looked up again in
            // settings.Servers for its database and login.
            comboBoxServer.Items.AddRange(settings.Servers.Select(o => (object)o.ServerName).ToArray());
        }

        /// <summary>
        /// Fills the fields; null shows the server remembered last.
        /// </summary>
        public void SetConnectionInfo(SQLConnectionAttributes? connectionInfo)
        {
            if (connectionInfo == null)
            {
                // Matched case-insensitively; if no saved server has the last name, the fields
                // keep their defaults.
                var lastServer = settings.Servers.FirstOrDefault(o => string.Equals(o.ServerName, settings.LastServerName, StringComparison.OrdinalIgnoreCase));
                if (lastServer != null)
                {
                    ShowServer(lastServer);
                }
                return;
            }

            comboBoxServer.Text = connectionInfo.ServerName;
            textBoxDatabase.Text = connectionInfo.DatabaseName;
            // Index 0 means integrated security and 1 means a SQL login; the change handler then
            // enables or disables the login boxes to match.
            comboBoxAuthentication.SelectedIndex = connectionInfo.UseIntegratedSecurity ? 0 : 1;
            textBoxUsername.Text = connectionInfo.Username;
            textBoxPassword.Text = connectionInfo.Password;
            checkBoxEncrypt.Checked = connectionInfo.UseSSLConnection;
        }

        /// <summary>
        /// What was entered.
        /// </summary>
        public SQLConnectionAttributes ConnectionInfo => new SQLConnectionAttributes
        {
            ApplicationName = AppSettings.AppName,
            ServerName = comboBoxServer.Text.Trim(),
            DatabaseName = textBoxDatabase.Text.Trim(),
            UseIntegratedSecurity = comboBoxAuthentication.SelectedIndex == 0,
            Username = comboBoxAuthentication.SelectedIndex == 0 ? string.Empty : textBoxUsername.Text,
            Password = comboBoxAuthentication.SelectedIndex == 0 ? string.Empty : textBoxPassword.Text,
            UseSSLConnection = checkBoxEncrypt.Checked
        };

        private void ShowServer(AppSettings.SavedServer server)
        {
            // Passes a non-null value, so a saved server fills the fields by the same path as a
            // caller's value.
            SetConnectionInfo(new SQLConnectionAttributes
            {
                ServerName = server.ServerName,
                DatabaseName = server.Database,
                UseIntegratedSecurity = server.IntegratedSecurity,
                Username = server.Username,
                Password = server.Password,
                UseSSLConnection = server.SSLConnection
            });
        }

        /// <summary>
        /// SelectionChangeCommitted fires only when a list item is chosen, not while a name is
        /// typed, so typing a new server leaves the other fields as they are.
        /// </summary>
        private void comboBoxServer_SelectionChangeCommitted(object? sender, EventArgs e)
        {
            // A remembered server brings its own database and login.
            var server = settings.Servers.FirstOrDefault(o => string.Equals(o.ServerName, comboBoxServer.SelectedItem as string, StringComparison.OrdinalIgnoreCase));
            if (server != null)
            {
                ShowServer(server);
            }
        }

        private void comboBoxAuthentication_SelectedIndexChanged(object? sender, EventArgs e)
        {
            // The boxes keep their text while disabled, but ConnectionInfo sends empty strings for
            // both under Windows Authentication.
            textBoxUsername.Enabled = comboBoxAuthentication.SelectedIndex == 1;
            textBoxPassword.Enabled = comboBoxAuthentication.SelectedIndex == 1;
        }

        private void buttonConnect_Click(object? sender, EventArgs e)
        {
            var connectionInfo = ConnectionInfo;

            // The server and database names are trimmed, so a name of only spaces counts as empty
            // and is rejected here.
            if (string.IsNullOrEmpty(connectionInfo.ServerName))
            {
                MessageBox.Show(StaticLocalizer.Localize("A server name was not specified."), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (string.IsNullOrEmpty(connectionInfo.DatabaseName))
            {
                MessageBox.Show(StaticLocalizer.Localize("A database name was not specified."), Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            bool connected;
            string errorText;
            // The connectivity check runs on the UI thread, so the wait cursor shows until it
            // returns.
            Cursor = Cursors.WaitCursor;
            try
            {
                connected = ADOUtility.CheckConnectivity(connectionInfo, false, out errorText);
            }
            catch (Exception ex)
            {
                // The client library itself can fail before it reaches the server, as it does
                // where its native layer is missing.
                connected = false;
                errorText = ex.Message;
            }
            finally
            {
                // Runs whether the check returns or throws, so the cursor is always restored.
                Cursor = Cursors.Default;
            }

            if (!connected)
            {
                MessageBox.Show(errorText, StaticLocalizer.Localize("Connection Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Reached only after a passing test, so only servers that connected are remembered,
            // with the login exactly as ConnectionInfo built it.
            settings.RememberServer(new AppSettings.SavedServer
            {
                ServerName = connectionInfo.ServerName,
                Database = connectionInfo.DatabaseName,
                IntegratedSecurity = connectionInfo.UseIntegratedSecurity,
                Username = connectionInfo.Username,
                Password = connectionInfo.Password,
                SSLConnection = connectionInfo.UseSSLConnection
            });
            settings.Save();

            // Setting DialogResult closes the modal form and returns OK to the caller, who can
            // then read ConnectionInfo.
            DialogResult = DialogResult.OK;
        }
    }
}
