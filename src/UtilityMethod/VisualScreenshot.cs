/*
 * Renders a WPF element at its current laid-out size into a 96-DPI bitmap and writes it as a JPEG.
 * It returns true when the file is saved and passes any exception to the caller.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DorriRo.Core.UtilityMethod
{
    public class VisualScreenshot
    {
        public static bool ImageScreenshot(FrameworkElement element, string savePath)
        {
            bool isCompleted = false;
            try
            {
                DrawingVisual drawingVisual = new DrawingVisual();
                using (DrawingContext drawingContext = drawingVisual.RenderOpen())
                {
                    VisualBrush visualBrush = new VisualBrush(element);
                    visualBrush.Stretch = Stretch.None;
                    // Painting through a VisualBrush at the origin keeps the element's offset
                    // within its parent out of the image, and Stretch.None keeps it at 1:1.
                    drawingContext.DrawRectangle(visualBrush, null, new Rect(0, 0, element.ActualWidth, element.ActualHeight));
                    drawingContext.Close();
                }

                // Sizes are truncated to whole pixels; an element not yet laid out has zero size
                // and makes this throw.
                RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)element.ActualWidth, (int)element.ActualHeight, 96, 96, PixelFormats.Pbgra32);
                renderTargetBitmap.Render(drawingVisual);
                BitmapEncoder jpegEncoder = new JpegBitmapEncoder();
                jpegEncoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));
                // FileMode.Create overwrites an existing file.
                using (Stream stm = new FileStream(savePath, FileMode.Create, FileAccess.Write))
                {
                    jpegEncoder.Save(stm);
                }
                isCompleted = true;
            }
            catch (Exception e)
            {
                throw e;
            }
            return isCompleted;
        }
    }
}
