// Stand-in for the ComponentOne WPF controls (C1.WPF.Extended, not served by any registry): the
// event arguments of a changed property, as the colour picker raises them.
using System;

namespace C1.WPF
{
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public PropertyChangedEventArgs(T newValue)
        {
            NewValue = newValue;
        }

        public T NewValue { get; private set; }
    }
}
