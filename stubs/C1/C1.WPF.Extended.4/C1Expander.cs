// Stands in for ComponentOne's C1.WPF.Extended.C1Expander: a plain WPF Expander.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.Extended")]

namespace C1.WPF.Extended
{
    public class C1Expander : Expander
    {
    }
}
