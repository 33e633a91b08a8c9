/*
 * A TabControl that tracks a width value and lets its template request a new page. Each
 * render-size change writes the new width through CalculatedMaxWidth, whose setter subtracts a
 * fixed 26 when HasClosableTabItems is true. The AddNewPageButton template part's Click becomes
 * the bubbling AddNewPagePressed event, raised from the control itself so handlers attach to the
 * tab control or an ancestor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GalteDor
{
    /// <summary>
    /// ObberaTabControl Klasse
    /// </summary>
    public class ObberaTabControl : TabControl
    {
        /// <summary>
        /// HasClosableTabItems
        /// </summary>
        public static readonly DependencyProperty HasClosableTabItemsProperty =
            DependencyProperty.Register("HasClosableTabItems", typeof(bool), typeof(ObberaTabControl), new UIPropertyMetadata());

        /// <summary>
        /// AddNewPagePressedEvent
        /// </summary>
        public static readonly RoutedEvent AddNewPagePressedEvent = EventManager.RegisterRoutedEvent("AddNewPagePressed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ObberaTabControl));

        /// <summary>
        /// CalculatedMaxWidth
        /// </summary>
        public static readonly DependencyProperty CalculatedMaxWidthProperty =
            DependencyProperty.Register("CalculatedMaxWidth", typeof(double), typeof(ObberaTabControl), new UIPropertyMetadata());

        /// <summary>
        /// AddNewPagePressed
        /// </summary>
        public event RoutedEventHandler AddNewPagePressed
        {
            add { AddHandler(AddNewPagePressedEvent, value); }
            remove { RemoveHandler(AddNewPagePressedEvent, value); }
        }

        /// <summary>
        /// Maximale Breite berechnet Eigenschaft
        /// </summary>
        public double CalculatedMaxWidth
        {
            get
            {
                return (double)GetValue(CalculatedMaxWidthProperty);
            }

            set
            {
                // Example: a width of 500 is stored as 474 when HasClosableTabItems is true and as
                // 500 otherwise. Bindings and XAML write CalculatedMaxWidthProperty directly and
                // skip this subtraction; only callers of this setter, such as OnRenderSizeChanged,
                // get it.
                int widthOfNewTabItem = 0;

                if (this.HasClosableTabItems == true)
                {
                    widthOfNewTabItem = 26;
                }

                this.SetValue(CalculatedMaxWidthProperty, (value - widthOfNewTabItem));
            }
        }
        /// <summary>
        /// Hat Schliessbare Tab-Items Eigenschaft
        /// </summary>
        public bool HasClosableTabItems
        {
            get
            {
                return ((bool)GetValue(HasClosableTabItemsProperty));
            }

            set
            {
                // Changing this does not recompute CalculatedMaxWidth. The new subtraction applies
                // from the next size change.
                this.SetValue(HasClosableTabItemsProperty, value);
            }
        }


        internal void RaiseAddNewPagePressedEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(ObberaTabControl.AddNewPagePressedEvent);
            RaiseEvent(newEventArgs);
        }


        /// <summary>
        /// The template with the AddNewPageButton part comes from Themes/Generic.xaml.
        /// </summary>
        static ObberaTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ObberaTabControl), new FrameworkPropertyMetadata(typeof(ObberaTabControl)));
        }

        /// <summary>
        /// The template's add button raises AddNewPagePressed.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Detaching from the old button before the template is replaced leaves no handler on a
            // discarded button. It also keeps a repeated call from raising the event twice per
            // click.
            if (this.addNewPageButton != null)
            {
                this.addNewPageButton.Click -= new RoutedEventHandler(AddNewPageButton_Click);
            }

            base.OnApplyTemplate();

            // If the template has no such part, the field stays null and no click raises
            // AddNewPagePressed. RaiseAddNewPagePressedEvent can still be called from within the
            // assembly.
            this.addNewPageButton = GetTemplateChild("AddNewPageButton") as ButtonBase;
            if (this.addNewPageButton != null)
            {
                this.addNewPageButton.Click += new RoutedEventHandler(AddNewPageButton_Click);
            }
        }

        private void AddNewPageButton_Click(object sender, RoutedEventArgs e)
        {
            RaiseAddNewPagePressedEvent();
        }

        /// <summary>
        /// the template's add button
        /// </summary>
        private ButtonBase addNewPageButton;

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            // The base runs first. After every size change, including the first layout, the width
            // is then passed through the subtracting setter.
            this.CalculatedMaxWidth = sizeInfo.NewSize.Width;
        }

    }
}
