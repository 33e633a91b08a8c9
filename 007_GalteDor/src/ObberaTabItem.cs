using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GalteDor
{
    /// <summary>
    /// ObberaTabItem
    /// </summary>
    public class ObberaTabItem : TabItem
    {
        /// <summary>
        /// The template with the CloseButton part comes from Themes/Generic.xaml. The close
        /// button's click reaches the tab item after the button's own handlers have run.
        /// </summary>
        static ObberaTabItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ObberaTabItem), new FrameworkPropertyMetadata(typeof(ObberaTabItem)));
            EventManager.RegisterClassHandler(typeof(ObberaTabItem), ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClick));
        }

        /// <summary>
        /// A click on the template's close button takes the tab item out of its tab control.
        /// </summary>
        private static void OnButtonClick(object sender, RoutedEventArgs e)
        {
            ObberaTabItem tabItem = (ObberaTabItem)sender;
            if (tabItem.Template == null || e.OriginalSource != tabItem.Template.FindName("CloseButton", tabItem))
            {
                return;
            }

            ItemsControl owner = ItemsControl.ItemsControlFromItemContainer(tabItem);
            if (owner != null && owner.ItemsSource == null)
            {
                owner.Items.Remove(tabItem);
            }
        }

        /// <summary>
        /// IsClosable
        /// </summary>
        public static readonly System.Windows.DependencyProperty IsClosableProperty =
            System.Windows.DependencyProperty.Register("IsClosable", typeof(bool), typeof(ObberaTabItem), new System.Windows.UIPropertyMetadata());


        /// <summary>
        /// ContentHasChanged
        /// </summary>
        public static readonly System.Windows.DependencyProperty ContentHasChangedProperty =
            System.Windows.DependencyProperty.Register("ContentHasChanged", typeof(bool), typeof(ObberaTabItem), new System.Windows.UIPropertyMetadata());

        /// <summary>
        /// ContentHasChangedProperty
        /// </summary>
        public bool ContentHasChanged
        {
            get
            {
                return ((bool)GetValue(ContentHasChangedProperty));
            }

            set
            {
                this.SetValue(ContentHasChangedProperty, value);
            }
        }
        /// <summary>
        /// Ist Schliessbar Eigenschaft
        /// </summary>
        public bool IsClosable
        {
            get
            {
                return ((bool)GetValue(IsClosableProperty));
            }

            set
            {
                this.SetValue(IsClosableProperty, value);
            }
        }
    }
}
