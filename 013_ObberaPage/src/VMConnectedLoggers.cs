/*
 * Keeps the list of connected logger view models and a visibility flag that shows the list only
 * while it holds at least one entry. The constructor subscribes to the collection's change event,
 * so every add, remove or clear recomputes the flag.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

using SydaTia;

namespace Obbera.Page
{
    public class VMConnectedLoggers : ViewModelBase
    {
        public VMConnectedLoggers()
        {
            this.Loggers = new ObservableCollection<VMInfoLogger>();
            this.Loggers.CollectionChanged += Loggers_CollectionChanged;
        }

        public ObservableCollection<VMInfoLogger> Loggers { get; private set; }

        private Visibility _LoggersListVisible = Visibility.Collapsed;
        public Visibility LoggersListVisible 
        {
            get
            {
                return _LoggersListVisible;
            }
            private set
            {
                // OnPropertyChanged is called only when the visibility actually flips, so adding
                // more loggers to a list that already has entries sends no notification.
                if (value != _LoggersListVisible)
                {
                    _LoggersListVisible = value;
                    OnPropertyChanged("LoggersListVisible");
                }
            }
        }

        private void Loggers_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.LoggersListVisible = Loggers.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
