/*
 * Modal dialog that asks for a temperature range and a battery change date. The caller reads
 * SelectedTempRange and BatteryChangeDate once DialogResult is true. HideDateControl only
 * collapses the picker, and OK still reads its value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SydaTia;
using GalteDor;

namespace Obbera.Page
{
    /// <summary>
    /// Interaction logic for TempRangeDialog.xaml
    /// </summary>
    public partial class TempRangeDialog : Window
    {
        public string SelectedTempRange { get; set; }
        public DateTime BatteryChangeDate { get; set; }

        public void HideDateControl()
        {
            this.DateBatteryChangedControl.Visibility = Visibility.Collapsed;
        }

        public TempRangeDialog(string rangeText)
        {
            InitializeComponent();

            Localize.FillWPFControls(this);

            // rangeText is treated as a localization key, not as display text.
            this.BatChangedText.Text = Localize.GetText(rangeText);
            // Defaults to today, so a hidden date control still gives today's date on OK.
            this.DateBatteryChangedControl.Value = DateTime.Today;
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            // Needs a selected range: with no selection, SelectedItem is null and this line
            // throws. A picker value of null makes the DateTime cast below throw as well.
            SelectedTempRange = this.ComboBoxTempRange.SelectedItem.ToString();
            BatteryChangeDate = (DateTime)DateBatteryChangedControl.Value;
            Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
