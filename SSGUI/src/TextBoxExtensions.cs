using System.Runtime.InteropServices;

namespace SSGUI
{
    /// <summary>
    /// TextBox.PlaceholderText of .NET, for the .NET Framework build: the grey hint an empty text
    /// box shows, as the Windows cue banner.
    /// </summary>
    public static class TextBoxExtensions
    {
        private const int EM_SETCUEBANNER = 0x1501;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, string lParam);

        extension(TextBox textBox)
        {
            public string PlaceholderText
            {
                set
                {
                    // The cue banner is a message of the Windows edit control; elsewhere there is none.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        textBox.HandleCreated += (sender, e) => SendMessage(textBox.Handle, EM_SETCUEBANNER, IntPtr.Zero, value);
                    }
                }
            }
        }
    }
}
