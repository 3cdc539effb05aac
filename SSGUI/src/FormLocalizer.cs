using System.Runtime.CompilerServices;
using ZALRANEX;

namespace SSGUI
{
    /// <summary>
    /// Translates the text of a form and of every control, menu and context menu item, tab page
    /// and column header on it, always from the text the designer gave, kept the first time the
    /// form is seen; so a second change of language works and English comes back.
    /// </summary>
    public static class FormLocalizer
    {
        private static readonly ConditionalWeakTable<object, Dictionary<string, string>> _sourceTexts = new ConditionalWeakTable<object, Dictionary<string, string>>();

        public static void Apply(Form form)
        {
            Translate(form, form.Text, o => form.Text = o);
            Apply(form.Controls);
        }

        /// <summary>
        /// The text the designer gave the property of a control, or null when it was never seen.
        /// </summary>
        public static string? SourceText(object component, string propertyName)
        {
            return _sourceTexts.TryGetValue(component, out var texts) && texts.TryGetValue(propertyName, out var text) ? text : null;
        }

        private static void Apply(Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                // What the user types or picks is not the designer's text.
                if (!(control is TextBoxBase || control is ListControl || control is UpDownBase))
                {
                    Translate(control, control.Text, o => control.Text = o);
                }

                if (control is ToolStrip toolStrip)
                {
                    Apply(toolStrip.Items);
                }
                if (control.ContextMenuStrip != null)
                {
                    Apply(control.ContextMenuStrip.Items);
                }
                if (control is ListView listView)
                {
                    foreach (ColumnHeader column in listView.Columns)
                    {
                        Translate(column, column.Text, o => column.Text = o);
                    }
                }

                Apply(control.Controls);
            }
        }

        private static void Apply(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                Translate(item, item.Text, o => item.Text = o);
                if (item is ToolStripDropDownItem dropDownItem)
                {
                    Apply(dropDownItem.DropDownItems);
                }
            }
        }

        private static void Translate(object component, string text, Action<string> setText)
        {
            var texts = _sourceTexts.GetOrCreateValue(component);
            if (!texts.TryGetValue(nameof(Control.Text), out var source))
            {
                source = text;
                texts[nameof(Control.Text)] = source;
            }

            if (Localizer.IsTranslatable(source))
            {
                setText(Localizer.Default.Localize(source));
            }
        }
    }
}
