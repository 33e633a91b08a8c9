/*
 * Combo box that keeps GraphicWidth, a double, at its current width minus 35, and raises
 * PropertyChanged whenever that property is set through its CLR setter. The value is recomputed on
 * size changes while the drop-down is closed, and on every open and close. For a box 200 units
 * wide it becomes 165. PropertyChanged handlers live in one delegate field that is updated without
 * locks.
 */
using System;
using System.ComponentModel;

namespace Obbera.Page
{
    public class ObberaComboBoxWitGraphic : System.Windows.Controls.ComboBox, INotifyPropertyChanged
    {
        private PropertyChangedEventHandler _onControlPropertyChanged;        
        #region DependencyProperties
        public double GraphicWidth
        {
            get { return (double)GetValue(GraphicWidthProperty); }
            set { SetValue(GraphicWidthProperty, value);
                  OnControlPropertyChanged("GraphicWidth");
            }
        }
        #endregion
        
        public ObberaComboBoxWitGraphic()
        {
            // Before the first layout pass ActualWidth is 0, so GraphicWidth starts at 0, not
            // reduced by 35.
            GraphicWidth = ActualWidth;
            SizeChanged += (o, arg) =>
                {
                 // Resizes are ignored while the list is open, and the open and close handlers
                 // below set the value instead.
                 if (IsDropDownOpen)
                 {  return;   }
            
                GraphicWidth = ActualWidth - 35; 
                };
            DropDownOpened += (o, arg) => { GraphicWidth = ActualWidth - 35; };
            DropDownClosed += (o, arg) => { GraphicWidth = ActualWidth - 35; };
        }
        public static readonly System.Windows.DependencyProperty GraphicWidthProperty =
            System.Windows.DependencyProperty.Register("Width", typeof(double), typeof(ObberaComboBoxWitGraphic), null);
  
        #region INotifyPropertyChanged member
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Lock-free subscribe: combine with the delegate that was read, swap it in only if
                // the field still holds that delegate, and retry if another thread changed it
                // meanwhile.
                PropertyChangedEventHandler latestHandler = _onControlPropertyChanged;
                PropertyChangedEventHandler originalHandler;
                do
                {
                    originalHandler = latestHandler;
                    PropertyChangedEventHandler desiredHandler = (PropertyChangedEventHandler)Delegate.Combine(originalHandler, value);
                    latestHandler = System.Threading.Interlocked.CompareExchange(ref _onControlPropertyChanged, desiredHandler, originalHandler);
                }
                while (!ReferenceEquals(latestHandler, originalHandler));
            }
            remove
            {
                PropertyChangedEventHandler latestHandler = _onControlPropertyChanged;
                PropertyChangedEventHandler originalHandler;
                do
                {
                    originalHandler = latestHandler;
                    // Removing a handler that is not subscribed leaves the delegate unchanged, so
                    // the swap still succeeds.
                    PropertyChangedEventHandler desiredHandler = (PropertyChangedEventHandler)Delegate.Remove(originalHandler, value);
                    latestHandler = System.Threading.Interlocked.CompareExchange(ref _onControlPropertyChanged, desiredHandler, originalHandler);
                }
                while (!ReferenceEquals(latestHandler, originalHandler));
            }
        }        
        public void OnControlPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is subscribed.
            if (_onControlPropertyChanged != null)
            {
                _onControlPropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion                
    }
}
