/*
 * Renders the main window's content into a bitmap for the clipboard, doing nothing without a
 * window or with content under one unit wide or high.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using UILayer.Utilities;

namespace UILayer.Printing
{
    public static class PrintLib
    {
        /// <summary>
        /// Copies a picture of the main window's content to the clipboard.
        /// </summary>
        public static void CopyToClipboard()
        {
            Window window = Tools.GetMainWindow();
            FrameworkElement content = window == null ? null : window.Content as FrameworkElement;
            if (content == null || content.ActualWidth < 1 || content.ActualHeight < 1)
                return;

            // At 96 dpi one pixel matches one WPF unit; sizes are truncated, so 800.7 wide gives
            // 800 pixels.
            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)content.ActualWidth, (int)content.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(content);
            Clipboard.SetImage(bitmap);
        }
    }
}
