// Stand-in for the ComponentOne WPF chart controls (C1.WPF.C1Chart, not served by any registry):
// Export.SaveImage, which writes an element as it is shown into an image stream.
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace C1.WPF.C1Chart.Extended
{
    public enum ImageFormat
    {
        Png
    }

    public static class Export
    {
        /// <summary>
        /// Renders the element at its laid-out size with the given resolution and writes it to
        /// the stream (ImageFormat.Png: a PNG).
        /// </summary>
        public static void SaveImage(UIElement element, Stream stream, ImageFormat format, double dpiX, double dpiY)
        {
            Size size = element.RenderSize;
            RenderTargetBitmap bitmap = new RenderTargetBitmap(
                (int)Math.Ceiling(size.Width * dpiX / 96), (int)Math.Ceiling(size.Height * dpiY / 96), dpiX, dpiY, PixelFormats.Pbgra32);

            // Drawn through a brush over the element's own bounds, so its offset in its parent stays out
            // of the image.
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                VisualBrush brush = new VisualBrush(element) { ViewboxUnits = BrushMappingMode.Absolute, Viewbox = new Rect(size) };
                dc.DrawRectangle(brush, null, new Rect(size));
            }
            bitmap.Render(visual);

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            encoder.Save(stream);
        }
    }
}
