/*
 * Adapts the protocol event callbacks: Progress passes each (n, t) pair to the action given at
 * construction, and Completed raises CompletedEvent for its subscribers.
 */
namespace HAL_Logger
{
    using System;
    using System.Runtime.InteropServices;
    using Tcddka;

    [ComVisible(true)]
    public class LoggerProgressEvent : _IProtocolEvents
    {
        private Action<Int16, Int16> _action;
        public LoggerProgressEvent(Action<Int16, Int16> progressAction)
        {
            _action = progressAction;
        }
        public void Completed()
        {
            this.CallCompletedEvent();
        }

        public void Progress(Int16 n, Int16 t)
        {
            // A null action drops progress reports without error.
            if (_action != null) _action(n, t);
        }

        public event EventHandler<EventArgs> CompletedEvent;

        private void CallCompletedEvent()
        {
            // With no subscribers, Completed has no effect.
            if (this.CompletedEvent != null)
                this.CompletedEvent(this, new EventArgs());
        }
    }
    
}
