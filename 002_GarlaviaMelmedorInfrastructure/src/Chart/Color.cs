using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    /// <summary>
    /// A named graph colour. Settings store the Key; each name has one shared instance. The WPF
    /// colour and brush are made only when first read.
    /// </summary>
    public class Color
    {
        private readonly uint _argb;
        // Held as object so the class loads where WPF's media types do not.
        private object _brush;

        private Color(string key, uint argb)
        {
            Key = key;
            _argb = argb;
        }

        public static IList<Color> AllColors { get; private set; }

        public static IDictionary<string, Color> Colors { get; private set; }

        static Color()
        {
            AllColors = new List<Color>
            {
                new Color("Black", 0xFF000000),
                new Color("Gray", 0xFF808080),
                new Color("Red", 0xFFFF0000),
                new Color("Orange", 0xFFFFA500),
                new Color("Yellow", 0xFFFFFF00),
                new Color("Green", 0xFF008000),
                new Color("Blue", 0xFF0000FF),
                new Color("Indigo", 0xFF4B0082),
                new Color("Violet", 0xFFEE82EE),
                new Color("Brown", 0xFFA52A2A),
                new Color("Cyan", 0xFF00FFFF),
                new Color("Magenta", 0xFFFF00FF),
                new Color("Pink", 0xFFFFC0CB),
                new Color("Gold", 0xFFFFD700),
                new Color("Navy", 0xFF000080),
                new Color("Teal", 0xFF008080)
            };
            Colors = AllColors.ToDictionary(c => c.Key);
        }

        public string Key { get; private set; }

        public System.Windows.Media.Color SystemColor
        {
            get { return System.Windows.Media.Color.FromArgb((byte)(_argb >> 24), (byte)(_argb >> 16), (byte)(_argb >> 8), (byte)_argb); }
        }

        /// <summary>
        /// A frozen solid brush of this colour, so it can be shared across threads.
        /// </summary>
        public Brush Brush
        {
            get
            {
                if (_brush == null)
                {
                    var brush = new SolidColorBrush(SystemColor);
                    brush.Freeze();
                    _brush = brush;
                }
                return (Brush)_brush;
            }
        }
    }
}
