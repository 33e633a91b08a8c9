using System.Windows;

namespace GalteDor
{
    /// <summary>
    /// Its own type, so that the program's dialogs can be styled alike.
    /// </summary>
    public class ObberaWindow : Window
    {
        public ObberaWindow()
        {
        }
    }
}
