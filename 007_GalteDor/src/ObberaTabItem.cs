using System.Windows.Controls;

namespace GalteDor
{
    /// <summary>
    /// ObberaTabItem
    /// </summary>
    public class ObberaTabItem : TabItem
    {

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
