/*
 * USB state change values and the delegate type for handlers given a UsbStateChangedEventArgs.
 */
using System.Windows.Forms;

namespace iTuner
{
    public enum UsbStateChange
    {
        Added,
        Removing,
        Removed
    }

    public delegate void UsbStateChangedEventHandler(UsbStateChangedEventArgs e);
}
