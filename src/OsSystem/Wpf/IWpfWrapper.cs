/*
 * Creates a notification icon from an icon and text, and a UAC icon as a BitmapSource.
 */
using System.Windows;
using System.Windows.Media.Imaging;

namespace CommonUtils.OsSystem.Wpf
{
    public interface IWpfWrapper
    {
        INotifyIconWrapper CreateNotifyIconWrapper(bool visible, System.Drawing.Icon icon, string text);

        BitmapSource CreateUACIcon();
    }
}
