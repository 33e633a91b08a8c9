using System;
using Obbera.Model;

namespace Obbera.Page
{
    /// <summary>
    /// A page that needs a connected logger: its model is the ModelLogger.
    /// </summary>
    public class ObberaPageNeedsLogger : ObberaPageNeedsDevice
    {
        /// <summary>
        /// The page's logger model.
        /// </summary>
        public ModelLogger LoggerModel
        {
            get { return (ModelLogger)this.Model; }
        }

        protected override Type ModelType
        {
            get { return typeof(ModelLogger); }
        }

        /// <summary>
        /// Once the page is ready, OnDeviceDisconnected follows each disconnect of the logger.
        /// </summary>
        public override bool Init()
        {
            if (base.Init())
            {
                LoggerModel.DeviceDisconnected += (sender, e) => OnDeviceDisconnected();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called when the connected logger goes away.
        /// </summary>
        protected virtual void OnDeviceDisconnected()
        {
        }
    }
}
