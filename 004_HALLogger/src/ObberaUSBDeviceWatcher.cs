/*
 * Relays USB arrival and removal notifications from a COM watcher to caller-supplied callbacks.
 * Every instance registers itself with one static watcher object, and each notification is queued
 * with BeginInvoke onto the main window's dispatcher, so the callbacks run later on that thread.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using TCUSBEVTLib;

namespace HAL_Logger
{
    /// <summary>
    /// wtcusbwtc-component 
    /// <c>itcusbwtc</c> interface 
    /// <c>itcusbevent</c> interface 
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public sealed class ObberaUSBDeviceWatcher : _Itcusbevent
    {
        private static readonly tcusbwtc Wtc = new tcusbwtcClass();
        private readonly Action<Int32, Int32> _attach;
        private readonly Action<Int32> _detach;
        private readonly Dispatcher _dispatcher;

        public ObberaUSBDeviceWatcher(Action<Int32, Int32> attachAction, Action<Int32> detachAction)
        {
            Wtc.Register(this);
            // Needs a running WPF application with a main window when the watcher is constructed.
            _dispatcher = Application.Current.MainWindow.Dispatcher;
            _attach = attachAction;
            _detach = detachAction;
        }

        #region _Itcusbevent Members

        public void OnArrival(Int32 dwType, Int32 dwSn)
        {
            // Queues the call without waiting; the array supplies dwType and dwSn to the callback
            // in that order.
            _dispatcher.BeginInvoke(_attach, new Object[] {dwType, dwSn});
        }

        public void OnRemoval(Int32 dwSn)
        {
            _dispatcher.BeginInvoke(_detach, new Object[] {dwSn});
        }

        #endregion
    }
}
