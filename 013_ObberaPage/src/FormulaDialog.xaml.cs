/*
 * A localized dialog that binds to a view model passed in through SetDataContext; its OK and
 * Cancel buttons close it with a true or false result.
 */
using System.Windows;
using System.Windows.Controls;
using SydaTia;

namespace Obbera.Page
{
    public partial class FormulaDialog
    {
        public FormulaDialog()
        {
            InitializeComponent();
            Localize.FillWPFControls(this);
        }

        internal void SetDataContext(IViewModel model)
        {
            DataContext = model;
        }

        private void CommonClickHandler(object sender, RoutedEventArgs e)
        {
            var controlThatWasClicked = e.Source as FrameworkElement;
            // Buttons are told apart by their Name, and a click from any other source leaves
            // DialogResult unset, so the dialog stays open.
            switch (controlThatWasClicked.Name)
            {
                case "Button_OK":
                    DialogResult = true;
                    break;
                case "Button_Cancel":
                    DialogResult = false;
                    break;
            }
            e.Handled = true;
        }
    }
}
