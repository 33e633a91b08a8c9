/*
 * A modal password prompt. It closes with true only when the presenter accepts the typed password,
 * shows a localized error otherwise, and closes with false on Cancel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SydaTia;

namespace Obbera.Page
{
    public partial class PasswordDialog
    {
        /// <summary>
        /// Set this before OK is clicked, because the password check goes through it.
        /// </summary>
        public IPresenterDeviceSettings PresenterDeviceSettings { get; set; }

        public PasswordDialog()
        {
            InitializeComponent();
            Localize.FillWPFControls(this);
        }

        private void CommonClickHandler(object sender, RoutedEventArgs e)
        {
            var controlThatWasClicked = e.Source as FrameworkElement;
            switch (controlThatWasClicked.Name)
            {
                case "Button_OK":
                    if (PresenterDeviceSettings.IsCorrectPassword(TextBoxPassword.Password))
                    {
                        DialogResult = true;
                    }
                    else
                    {
                        // A wrong password keeps the dialog open so the user can try again.
                        TextBlockPasswordInfo.Text = Localize.GetText("WrongPassword");
                    }
                    break;
                case "Button_Cancel":
                    DialogResult = false;
                    break;
            }
            e.Handled = true;
        }

        private void PasswordDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the password box once the dialog has loaded, so typing can start at
            // once.
            Keyboard.Focus(TextBoxPassword);
        }
    }
}
