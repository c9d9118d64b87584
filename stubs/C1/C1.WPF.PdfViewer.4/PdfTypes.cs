// Stands in for ComponentOne's C1.WPF.Pdf types around C1PdfDocument: Font, PdfFontStyle, StringFormat,
// PaperKind and ContentAlignment.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.PdfViewer")]

namespace C1.WPF.Pdf
{
    public enum PdfFontStyle
    {
        Regular,
        Bold
    }

    public enum PaperKind
    {
        /// <summary>8.5 by 11 inches.</summary>
        Letter
    }

    /// <summary>Where an image sits within its rectangle.</summary>
    public enum ContentAlignment
    {
        TopLeft
    }

    /// <summary>A font by family name, size in points and style.</summary>
    public class Font
    {
        public Font(string name, double size, PdfFontStyle style)
        {
            Name = name;
            Size = size;
            Style = style;
        }

        public string Name { get; }

        public double Size { get; }

        public PdfFontStyle Style { get; }
    }

    /// <summary>How text sits in its rectangle: Alignment across, LineAlignment up and down.</summary>
    public class StringFormat
    {
        public HorizontalAlignment Alignment { get; set; }

        public VerticalAlignment LineAlignment { get; set; }
    }
}
