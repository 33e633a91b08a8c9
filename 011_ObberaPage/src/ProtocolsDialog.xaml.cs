/*
 * Modal dialog, localized on construction, that lets the user pick a protocol. OK stores the
 * chosen item's text in SelectedTempRange and returns true, and Cancel returns false.
 */
using System.Windows;
using SydaTia;

namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for ProtocolsDialog.xaml
    /// </summary>
    public partial class ProtocolsDialog : Window
    {
        public string SelectedTempRange;

        public ProtocolsDialog()
        {
            this.InitializeComponent();
            Localize.FillWPFControls(this);
            Title = Localize.GetText("SelectProtocol");
        }

        void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult makes ShowDialog return this value.
            DialogResult = true;
            SelectedTempRange = ComboBoxProtocols.SelectedItem.ToString();
            Close();
        }

        void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
