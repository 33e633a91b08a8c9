using System;
using System.Linq;
using System.Windows.Controls;
using SydaTia;
using Obbera.Model;
using NValidate.Framework;

namespace Obbera.Page
{
    /// <summary>
    /// a page that relies on a connected device to function
    /// </summary>
    public class WeltaViaConnectDevice : WeltaVia
    {
        private WeltaVia mInitiallyRequestedPage;
        
        //properties
        public override CategoryName CategoryName
        {
            get { return CategoryName.Device; }
        }

        /// <summary>
        /// this routine will be called when a page will be shown for the first time
        /// and after alle controls got their's models assigned to
        /// </summary>
        /// <returns>true if page is now able to be shown, otherwise false</returns>
        public override bool Init()
        {
            // The handler is added each time Init succeeds, so calling Init twice subscribes
            // twice.
            if (base.Init())
            {
                try
                {
                    ((ModelDevice)Model).DeviceConnected += new EventHandler(WeltaViaConnectDevice_DeviceConnectionChanged);
                    return true;
                }
                catch (InvalidCastException ics)
                {
                    // An InvalidCastException means the model is not a ModelDevice; Init then
                    // reports false.
                    Logger.Error(String.Format("Model has to be derived from ModelDevice: Model is {0}", Model.GetType()));
                    Logger.Error(Format.Exception(ics));
                }
            }

            return false;
        }

        public void WeltaViaConnectDevice_DeviceConnectionChanged(object sender, EventArgs e)
        {
            // The event is also raised for the same model, so a connect returns the user to the
            // page that was first asked for.
            if (((ModelDevice)Model).Connected)
            {
                this.ShowInitiallyRequestedPage();
            }
        }

        //methods
        public override string PageName
        {
            get { return "ConnectDevice"; }
        }

        public override void Show()
        {
            // Showing the connect page directly falls back to the "Status" page as the one to
            // return to; a missing Status page is an error.
            WeltaVia statusPage =PageManager.Page("Status");
            if (statusPage != null)
            {
                this.Show(statusPage);
            }
            else
            {
                Logger.Error("no status page present");
                throw new PageNotFoundException("Status");
            }
        }

        /// <summary>
        /// should NOT be called by any but derived classes
        /// </summary>
        /// <param name="initiallyRequestedPage"></param>
        public void Show(WeltaVia initiallyRequestedPage)
        {
            Demand.That(initiallyRequestedPage, "initiallyRequestedPage").IsNotNull();

            // The return target is stored before navigation so the connect handler can find it;
            // until then ShowInitiallyRequestedPage would dereference null.
            this.mInitiallyRequestedPage = initiallyRequestedPage;
            base.Show();
        }

        /// <summary>
        /// should NOT be called by any but derived classes
        /// </summary>
        private void ShowInitiallyRequestedPage()
        {
            mInitiallyRequestedPage.Show();
        }
    }
}
