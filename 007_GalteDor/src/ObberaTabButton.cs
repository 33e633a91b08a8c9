using System.Windows.Controls.Primitives;

namespace GalteDor
{
    /// <summary>
    /// Button of a page in its category's page list; checked while its page is shown.
    /// </summary>
    public class ObberaTabButton : ToggleButton
    {
        public ObberaTabButton()
        {
        }
    }
}
