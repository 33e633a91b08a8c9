/*
 * Shows an image of the connected device type from the ObberaModelLogger resources, or a fixed
 * image when nothing is connected. It refreshes that image whenever ContextInfo raises
 * DeviceModelChangedEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using SydaTia;


namespace Obbera.Page.HomePage
{
    /// <summary>
    /// Interaction logic for InnerHomePage.xaml
    /// </summary>
    public partial class InnerHomePage : UserControl
    {
        bool DeviceModelChangedEventRegistered;

        public InnerHomePage()
        {
            InitializeComponent();

            // set logger image
            if (ContextInfo.GetInstance().IsConnected)
            {
                String deviceType = ContextInfo.GetInstance().DeviceType;
                // The device type string becomes the file name, so a type with no matching png
                // resource fails when the image loads.
                this.ImageLogger.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/ObberaModelLogger;component/Resources/" + deviceType + ".png"));
            }

            else
            {
                this.ImageLogger.Source = new BitmapImage(new Uri("pack://application:,,,/ObberaModelLogger;component/Resources/174h.png"));
            }

            // The flag is a per-instance field that starts false, so each new InnerHomePage
            // subscribes its own handler to the shared ContextInfo.
            if (!DeviceModelChangedEventRegistered)
            {
                DeviceModelChangedEventRegistered = true;
                ContextInfo.GetInstance().DeviceModelChangedEvent += new EventHandler<EventArgs>(ContextInfo_DeviceModelChangedEvent);
            }
        }

        /// <summary>
        /// Repeats the constructor's image choice, except that when nothing is connected it loads a
        /// different image from the ComSoft resources.
        /// </summary>
        void ContextInfo_DeviceModelChangedEvent(object sender, EventArgs e)
        {
            // set logger image
            if (ContextInfo.GetInstance().IsConnected)
            {
                String deviceType = ContextInfo.GetInstance().DeviceType;
                this.ImageLogger.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/ObberaModelLogger;component/Resources/" + deviceType + ".png"));
            }

            else
            {
                this.ImageLogger.Source = new BitmapImage(new System.Uri("pack://application:,,,/ComSoft;component/Resources/obbera 174H.JPG"));
            }
        }

    

        public bool IsAbstract
        {
            get { return false; }
        }
    }
}
