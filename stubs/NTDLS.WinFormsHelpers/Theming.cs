// Stand-in for NTDLS.WinFormsHelpers, which no package registry serves: a plain replacement that
// leaves the system's own look in place. It holds only the members the program calls: see README.md.
using System.Windows.Forms;

namespace NTDLS.WinFormsHelpers
{
    public static class Theming
    {
        /// <summary>
        /// Prepares the application for themed forms; the system theme needs nothing more.
        /// </summary>
        public static void InitializeApplication()
        {
        }

        /// <summary>
        /// Themes a form; under the system theme it keeps the colors the designer gave it.
        /// </summary>
        public static void InitializeForm(Form form)
        {
        }
    }
}
