using System;
using System.Globalization;
using System.Windows;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace SydaTia
{
    /// <summary>
    /// Converts an image file name to a bitmap image.
    /// </summary>
    public class ImagePathConverter : IValueConverter
    {
        /// <summary>
        /// Directory of images
        /// </summary>
        public string ImageDirectory { get; set; }

        /// <summary>
        /// Generates new bitmapsource for image path.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Path.Combine returns value unchanged when it is already rooted; "C:\Img" with
            // "a.png" gives "C:\Img\a.png".
            string fullFileName = Path.Combine(ImageDirectory, (string)value);            
            // Uri needs an absolute path here, so a relative ImageDirectory throws
            // UriFormatException. A new image is created on each conversion.
            return new BitmapImage(new Uri(fullFileName));
        }

        /// <summary>
        /// Not implemented.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way converter; bindings using it must not write back.
            throw new NotImplementedException();
        }
    }
}
