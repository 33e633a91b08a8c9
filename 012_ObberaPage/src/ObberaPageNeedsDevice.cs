using System;
using System.Linq;
using System.Windows.Controls;
using SydaTia;
using Obbera.Model;
using System.Windows.Navigation;
using NValidate.Framework;

namespace Obbera.Page
{
    /// <summary>
    /// page for device
    /// </summary>
    public class ObberaPageNeedsDevice : WeltaVia
    {
        /// <summary>
        /// Model with type = ModelType
        /// </summary>
        public virtual ModelDevice DeviceModel
        {
            get {
                return (ModelDevice)this.Model; 
            }
        }

        protected override Type ModelType
        {
            get { return typeof(ModelDevice); }
        }

        //ctor/dtor
        /// <summary>
        /// this routine will be called when a page will be shown for the first time
        /// and after alle controls got their's models assigned to
        /// </summary>
        /// <returns>true if page is now able to be shown, otherwise false</returns>
        public override bool Init()
        {
            // base.Init is false when no ModelDevice is registered, so the model type is checked
            // only when a model exists. Only strict subclasses of ModelDevice pass.
            if (base.Init()
                && this.Model.GetType().IsSubclassOf(typeof(ModelDevice)))
            {
                return true;
            }
            else
            {
                Logger.Error(String.Format("Model has to be derived from ModelDevice: Model is {0}", Model != null ? Model.GetType() : null));
                return false;
            }
        }

        /// <summary>
        /// cannot be shown before init
        /// </summary>
        public override void Show()
        {
            // Without a connected device the page shows the connect page and passes itself as the
            // page to return to.
            if (((ModelDevice)Model).Connected)
            {
                //let the base class do the epic work
                base.Show();
            }
            else
            {
                WeltaViaConnectDevice connectPage = GetConnectDevicePage();
                if (connectPage != null)
                {
                    connectPage.Show(this);
                }
            }
        }

        public override void Preview(NavigationService naviService)
        {
            Demand.That(naviService, "naviService").IsNotNull();

            if (((ModelDevice)Model).Connected)
            {
                //let the base class do the epic work
                base.Preview(naviService);
            }
            else
            {
                WeltaViaConnectDevice connectPage = GetConnectDevicePage();
                if (connectPage != null)
                {
                    connectPage.Preview(naviService);
                }
            }
        }

        private WeltaViaConnectDevice GetConnectDevicePage()
        {
            try
            {
                // A page named "ConnectDevice" of another type is logged and yields null, so the
                // caller then does nothing; a missing page throws instead.
                WeltaViaConnectDevice connectPage = (WeltaViaConnectDevice)PageManager.Page("ConnectDevice");
                if (connectPage != null)
                {
                    return connectPage;
                }
                else
                {
                    throw new PageNotFoundException("ConnectDevice");
                }

            }
            catch (InvalidCastException ics)
            {
                Logger.Error("page named  \"ConnectDevice\" was no instance of WeltaViaConnectDevice.");
                Logger.Error(Format.Exception(ics));
                return null;
            }
        }

    }
}
