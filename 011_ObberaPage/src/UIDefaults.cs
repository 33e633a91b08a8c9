namespace Obbera.Page
{
    using System.Drawing;
    using System.Windows.Forms;

    public class UIDefaults
    {
        /// <summary>
        /// Gets the dialog font.
        /// </summary>
        public static Font DialogFont
        {
            // Both properties return the system menu font, so dialogs and menus always share the
            // same font.
            get { return SystemInformation.MenuFont; }
        }

        /// <summary>
        /// Gets the menu font.
        /// </summary>
        public static Font MenuFont
        {
            get { return SystemInformation.MenuFont; }
        }
    }
}
