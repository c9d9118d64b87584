/*
 * Pairs a channel type with three GraphSetting objects that each hold a key for the channel's
 * color, fill brush and line style. The Color, FillBrush and LineStyle properties convert in both
 * directions. Reading looks up the GraphSetting's CurrentValue in the Colors, GraphBrushes or
 * LineStyles table. Writing stores the chosen item's Key back into that same GraphSetting.
 */
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Chart;
using static Garlavia.Melmedor.Infrastructure.Chart.GraphSettings;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;

namespace FSDataDesktop.Graphs
{
    public class ChannelSetting
    {
        public ChannelType ChannelType { get; private set; }
        public string FullName => ChannelType.GetFullName();
        public GraphSetting DefaultChannelColor { get; private set; }
        public GraphSetting DefaultChannelFillBrush { get; private set; }
        public GraphSetting DefaultChannelLineStyle { get; private set; }
        /// <summary>
        /// Only the key is stored, so the getter returns whatever entry the Colors table holds for
        /// it now. FillBrush and LineStyle below do the same key-based round trip.
        /// </summary>
        public Color Color
        {
            get
            {
                return Color.Colors[DefaultChannelColor.CurrentValue];
            }
            set
            {
                DefaultChannelColor.CurrentValue = value.Key;
            }
        }

        public GraphBrush FillBrush
        {
            get
            {
                return GraphBrush.GraphBrushes[DefaultChannelFillBrush.CurrentValue];
            }
            set
            {
                DefaultChannelFillBrush.CurrentValue = value.Key;
            }
        }

        public bool IsRainChannel
        {
            get { return ChannelType.IsRain(); }
        }

        public LineStyle LineStyle
        {
            get
            {
                return LineStyle.LineStyles[DefaultChannelLineStyle.CurrentValue];
            }
            set
            {
                DefaultChannelLineStyle.CurrentValue = value.Key;
            }
        }

        public ChannelSetting(ChannelType channelType, GraphSetting defaultChannelColor, GraphSetting defaultChannelLineStyle
            ,GraphSetting defaultChannelFillBrush)
        {
            ChannelType = channelType;
            DefaultChannelColor = defaultChannelColor;
            DefaultChannelLineStyle = defaultChannelLineStyle;
            DefaultChannelFillBrush = defaultChannelFillBrush;
        }
    }
}
