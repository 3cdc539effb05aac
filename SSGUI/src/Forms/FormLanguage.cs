using ZALRANEX;

namespace SSGUI.Forms
{
    /// <summary>
    /// Offers the languages the application has resources for, plus leaving the decision
    /// to the operating system.
    /// </summary>
    public partial class FormLanguage : Form
    {
        public FormLanguage(string currentLanguage)
        {
            InitializeComponent();
            FormLocalizer.Apply(this);
            NTDLS.WinFormsHelpers.Theming.InitializeForm(this);

            // The list is built from the languages the default localizer has resources for.
            var choices = Classes.LanguageChoices.Build(Localizer.Default);
            listLanguages.DataSource = choices;
            listLanguages.SelectedIndex = Classes.LanguageChoices.IndexOf(choices, currentLanguage);
        }

        /// <summary>
        /// The culture code to use, or empty for the operating system language.
        /// </summary>
        public string SelectedLanguage
        {
            get
            {
                // When no item is selected, this returns empty, which means the operating system
                // language.
                return (listLanguages.SelectedItem as Classes.LanguageChoice)?.Code ?? string.Empty;
            }
        }

        private void listLanguages_DoubleClick(object? sender, EventArgs e)
        {
            // A double-click accepts only when it lands on an item, not on blank space in the
            // list. Setting DialogResult closes the modal dialog.
            if (listLanguages.IndexFromPoint(listLanguages.PointToClient(MousePosition)) >= 0)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
