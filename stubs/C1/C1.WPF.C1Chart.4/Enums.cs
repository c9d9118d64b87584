// Stands in for ComponentOne's C1.WPF.C1Chart enums and the XAML namespace mapping.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.C1Chart")]

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// How a series is drawn. BarX is 3 and LineXY is 6: the FL900 diagnostics view casts those numbers
    /// where the FS950 twin names them.
    /// </summary>
    public enum ChartType
    {
        /// <summary>Points joined by lines.</summary>
        Line = 0,
        /// <summary>Points joined by lines, each point marked by a symbol.</summary>
        LineSymbols = 1,
        /// <summary>Vertical bars from zero.</summary>
        Column = 2,
        /// <summary>Vertical bars from zero.</summary>
        BarX = 3,
        /// <summary>Vertical bars from zero.</summary>
        Bar = 4,
        /// <summary>Symbols only, at (x, y): a scatter plot.</summary>
        XYPlot = 5,
        /// <summary>Points joined by lines in x order of the data.</summary>
        LineXY = 6,
        /// <summary>The points as one closed, filled polygon.</summary>
        PolygonFilled = 7
    }

    public enum AxisType
    {
        X,
        Y
    }

    /// <summary>Side of the plot area a Y axis stands on: Near is left, Far is right.</summary>
    public enum AxisPosition
    {
        Near,
        Far
    }

    /// <summary>Whether a series shows in the legend. This stand-in draws no legend, so it only keeps the value.</summary>
    public enum SeriesDisplay
    {
        InLegend,
        GraphOnly,
        Hidden
    }

    /// <summary>Rendering hint for many points; this stand-in draws both the same way.</summary>
    public enum RenderMode
    {
        Default,
        Bitmap
    }
}
