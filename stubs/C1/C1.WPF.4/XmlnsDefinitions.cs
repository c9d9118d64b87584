// Stands in for ComponentOne's C1.WPF.4: maps the ComponentOne XAML namespace onto C1.WPF.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF")]
