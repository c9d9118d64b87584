// Stands in for ComponentOne's C1.WPF.C1TabControl and C1TabItem: plain WPF tabs.
using System.Windows.Controls;

namespace C1.WPF
{
    public class C1TabControl : TabControl
    {
    }

    public class C1TabItem : TabItem
    {
    }
}
