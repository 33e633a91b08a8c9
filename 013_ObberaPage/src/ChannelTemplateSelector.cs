/*
 * Chooses a data template for each bound item: a SettingsPair gets the combined-channels template.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obbera.Page
{
    public class ChannelTemplateSelector : DataTemplateSelector
    {
        public DataTemplate SingleChannelsTemplate { get; set; }
        public DataTemplate CombinedChannelsTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Any item that is not a SettingsPair, including null, falls back to
            // SingleChannelsTemplate.
            if (item is SettingsPair)
            {
                return CombinedChannelsTemplate;
            }
            return SingleChannelsTemplate;
        }
    }
}
