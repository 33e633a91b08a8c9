/*
 * Holds the formula settings for a list of channels plus how their formulas combine, chosen from
 * two localized operators. Channels are added from ChannelSettings with AddFormulaSettings and
 * written back by channel number with StoreFormulaSettings. Copy deep-copies another instance for
 * editing. Each channel calls back into this object when its formula is toggled, and that
 * recomputes EnableOkButton.
 */
using System.Collections.ObjectModel;
using System.Linq;
using SydaTia;

namespace Obbera.Page
{
    public class VMFormulaSettings : ViewModelBase
    {
        private int _formulaCombinationSelectedIndex;
        private bool _enableOkButton;

        /// <summary>
        /// Channels are matched to device channels by their Number, not by their position in the
        /// list.
        /// </summary>
        public ObservableCollection<VMFormulaChannelSettings> VmFormulaChannelSettings {get; set;}
        public string FormulaCombination
        {
            get { return Localize.GetText("FormulaCombination"); }
        }
        public ObservableCollection<string> FormulaCombinationOperators
        {
            get
            {
                return new ObservableCollection<string>
                                                  {
                                                      Localize.GetText("OperatorOR"), 
                                                      Localize.GetText("OperatorAND")
                                                  };
            }
        }
        public int FormulaCombinationSelectedIndex
        {
            get
            {
                return _formulaCombinationSelectedIndex;
            }
            set
            {
                _formulaCombinationSelectedIndex = value;
                OnPropertyChanged("FormulaCombinationSelectedIndex");
            }
        }
        /// <summary>
        /// This value is read-only and cached, and it changes only when
        /// checkChannelsToEnableOkButton runs.
        /// </summary>
        public bool EnableOkButton { get { return _enableOkButton; } }

        private void checkChannelsToEnableOkButton()
        {
            // This is true when any channel's formula is enabled; an empty list gives false.
            _enableOkButton = VmFormulaChannelSettings.Count(a => a.FormulaIsEnabled) > 0;
            OnPropertyChanged("EnableOkButton");
        }

        public VMFormulaSettings()
        {
            VmFormulaChannelSettings = new ObservableCollection<VMFormulaChannelSettings>();
        }

        public VMFormulaSettings(VMFormulaSettings copyItem)
        {
            VmFormulaChannelSettings = new ObservableCollection<VMFormulaChannelSettings>();
            Copy(copyItem);
        }

        public void Copy(VMFormulaSettings copyItem)
        {
            VmFormulaChannelSettings.Clear();
            foreach (var vmFormulaChannelSettings in copyItem.VmFormulaChannelSettings)
            {
                // Each channel is rebuilt by the copy constructor and re-wired to this instance's
                // check, so toggles in the copy never reach the source.
                var newSettings = new VMFormulaChannelSettings(vmFormulaChannelSettings);
                newSettings.UpdateOkButtonAction = checkChannelsToEnableOkButton;
                VmFormulaChannelSettings.Add(newSettings);
                // The check runs after each add, so EnableOkButton matches the copied channels;
                // when the source has no channels, it is not recomputed.
                checkChannelsToEnableOkButton();
            }
            FormulaCombinationSelectedIndex = copyItem.FormulaCombinationSelectedIndex;
        }

        internal void AddFormulaSettings(ChannelSettings channelSettings, int number)
        {
            // FormulaIsEnabled is assigned before UpdateOkButtonAction, so adding a channel does
            // not recompute EnableOkButton. IsAvailable comes first, so an inactive channel keeps
            // its enabled formula.
            var vmFormulaSettings = new VMFormulaChannelSettings
                                                    {
                                                        IsAvailable = channelSettings.Active,
                                                        Number = number,
                                                        Name = channelSettings.Name,
                                                        FormulaIsEnabled = channelSettings.FormulaIsEnabled,
                                                        FormulaOperatorSelectedIndex = channelSettings.FormulaOperatorSelectedIndex,
                                                        FormulaValue = channelSettings.FormulaValue,
                                                        FormulaUnit = channelSettings.ChannelUnit,
                                                        UpdateOkButtonAction = checkChannelsToEnableOkButton
                                                    };
            VmFormulaChannelSettings.Add(vmFormulaSettings);
        }

        internal void StoreFormulaSettings(ChannelSettings channelSettings, int number)
        {
            // Every item with the given number is written in turn, so with duplicates the last one
            // wins. With no match, channelSettings is left unchanged.
            var formulaItems = VmFormulaChannelSettings.Where(ch => ch.Number == number);
            foreach (var formulaItem in formulaItems)
            {
                channelSettings.FormulaIsEnabled = formulaItem.FormulaIsEnabled;
                channelSettings.FormulaOperatorSelectedIndex = formulaItem.FormulaOperatorSelectedIndex;
                channelSettings.FormulaValue = formulaItem.FormulaValue;
                channelSettings.FormulaUnit = formulaItem.FormulaUnit;
            }
        }

        /// <summary>
        /// Only the channel list is cleared; the combination index and EnableOkButton keep their
        /// values.
        /// </summary>
        public void ClearFormulaSettings()
        {
            VmFormulaChannelSettings.Clear();
        }
    }
}
