using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Threading;

namespace SydaTia
{
    /// <summary>
    /// This class contains properties that a viewmodel can use.
    /// It implements the INotifyPropertyChanged interface.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IViewModel 
    {
        private static log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(Unit).FullName);

        /// <summary>
        /// Backing delegate for PropertyChanged, swapped atomically by the accessors below.
        /// </summary>
        private PropertyChangedEventHandler _propertyChanged;

        public ViewModelBase()
        {
            // A derived class can override the getter to log invalid names without throwing.
            ThrowOnInvalidPropertyName = true;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Delegates are immutable, so the add builds a combined delegate and swaps it in only
            // if no other thread changed the field meanwhile. Otherwise it retries with the newer
            // value.
            add
            {
                PropertyChangedEventHandler previousHandler;
                PropertyChangedEventHandler currentHandler = _propertyChanged;
                do
                {
                    previousHandler = currentHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref _propertyChanged, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
            // Removal uses the same retry loop. Removing a handler that is not subscribed leaves
            // the delegate unchanged.
            remove
            {
                PropertyChangedEventHandler previousHandler;
                PropertyChangedEventHandler currentHandler = _propertyChanged;
                do
                {
                    previousHandler = currentHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(previousHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref _propertyChanged, newHandler, previousHandler);
                } while (currentHandler != previousHandler);
            }
        }

        #endregion

        /// <summary>
        /// whether to throw an exception if the property name is invalid or not
        /// default is "true"
        /// </summary>
        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        /// <summary>
        /// Warns the developer if this Command object does not have
        /// a public property with the specified name. This method
        /// does not exist in a Release build.
        /// </summary>
        [Conditional("DEBUG"), DebuggerStepThrough]
        protected void VerifyPropertyName(string propertyName)
        {
            // Verify that the property name matches a real, public, instance property on this Command.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name: " + propertyName;
                Logger.Error(msg);
                
                // Always logs, and throws only when ThrowOnInvalidPropertyName is true.
                if(ThrowOnInvalidPropertyName)
                    throw new Exception(msg);
            }
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (_propertyChanged != null)
            {
                // Handlers run synchronously on the calling thread before this returns.
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
