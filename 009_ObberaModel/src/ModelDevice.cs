using System;
using System.Linq;
using Obbera.Model;


namespace Obbera.Model
{
    public enum DatabaseType
    {
        JET, 
        SQLServer, 
        SQLServerCE, 
    }

    /// <summary>
    /// Model of Devices.
    /// </summary>
    public abstract class ModelDevice : ModelBase
    {
        bool connected;

        public event EventHandler DeviceConnected;
        public event EventHandler DeviceDisconnected;


        /// <summary>
        /// The name of the device.
        /// </summary>
        public abstract string DeviceName
        {
            get;
            set;
        }

        /// <summary>
        /// String Type specifier of the device like: «@obbera 6612»
        /// </summary>
        public abstract string DeviceType
        {
            get;
        }

        /// <summary>
        /// Returns the name of the logger type derived from DeviceType
        /// </summary>
        public abstract string DeviceTypeName { get; }

        /// <summary>
        /// Call this method if you want to initiate Deviceconnection.
        /// </summary>
        public abstract bool Connect();

        /// <summary>
        /// Call this method if you want to cancel the actual Deviceconnection.
        ///  </summary>  
        public abstract void Disconnect();

        public bool Connected
        {
            get { return connected; }
            // Only derived classes can change the state, and both events come only from this
            // setter.
            protected set
            {
                // Events fire only on a real change, so setting the current value again raises
                // nothing.
                if (value != this.connected)
                {
                    this.connected = value;
                    if (this.connected)
                        this.OnRaiseDeviceConnectedEvent(new EventArgs());
                    else
                        this.OnRaiseDeviceDisconnectedEvent(new EventArgs());
                }
            }
        }

        protected virtual void OnRaiseDeviceConnectedEvent(EventArgs e)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null reference.
            EventHandler handler = this.DeviceConnected;
            if (handler != null)
            {
                // Handlers run synchronously on the thread that set Connected.
                handler(this, e);
            }
        }

        protected virtual void OnRaiseDeviceDisconnectedEvent(EventArgs e)
        {
            EventHandler handler = this.DeviceDisconnected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

    }
}
