/*
 * Defines the named dash patterns a chart line can be drawn with, each a key plus a WPF
 * DoubleCollection of alternating dash and gap lengths. The static constructor fills AllLineStyles
 * first and then builds the LineStyles dictionary from it. That order matters, because building
 * the dictionary first would loop over a null list. Callers look a style up by key in LineStyles
 * or bind the list.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    public class LineStyle
    {
        public const string Solid = "Solid";
        public const string Dot = "Dot";
        public const string Dash = "Dash";
        public const string DashDot = "DashDot";
        public const string DashDotDot = "DashDotDot";
        public const string SmallBigDash = "SmallBigDash";
        public const string DashWithSpace = "DashWithSpace";

        public static List<LineStyle> AllLineStyles { get; private set; }

        /// <summary>
        /// Has a public setter, so other code may replace it; BuildLineStylesDictionary rebuilds it
        /// from AllLineStyles.
        /// </summary>
        public static Dictionary<string, LineStyle> LineStyles { get; set; }

        public string Key { get; private set; }

        /// <summary>
        /// Lengths are multiples of the pen thickness. For example, with a pen 2 thick, Dash {2, 2}
        /// draws 4-long dashes with 4-long gaps, repeating along the line.
        /// </summary>
        public DoubleCollection Stroke { get; private set; }

        static LineStyle()
        {
            GetAllLineStyles();
            BuildLineStylesDictionary();
        }

        /// <summary>
        /// Makes a new dictionary on each call. Dictionary.Add throws on a repeated key, so every
        /// Key in AllLineStyles must be distinct.
        /// </summary>
        public static void BuildLineStylesDictionary()
        {
 	        LineStyles = new Dictionary<string, LineStyle>();
            foreach (LineStyle ls in LineStyle.AllLineStyles) {
                LineStyles.Add(ls.Key, ls);
            }
       }

        private static void GetAllLineStyles()
        {
 	        AllLineStyles = new List<LineStyle>
                {
                    new LineStyle 
                    {
                        // No Stroke is set, so Solid keeps a null dash array, which WPF draws as
                        // an unbroken line.
                        Key = LineStyle.Solid
                    },
                    new LineStyle 
                    {
                        Key = LineStyle.Dot,
                        Stroke = new DoubleCollection(new List<double>() {0.5, 2 }) 
                    },
                    new LineStyle 
                    {
                        Key = LineStyle.Dash,
                        Stroke = new DoubleCollection(new List<double>() {2, 2})
                    },
                    new LineStyle 
                    {
                        Key = LineStyle.DashDot,
                        Stroke = new DoubleCollection(new List<double>() {2, 2, 0, 2})
                    },
                    new LineStyle 
                    {
                        Key = LineStyle.DashDotDot,
                        Stroke = new DoubleCollection(new List<double>() {2, 2, 0, 2, 0, 2}) 
                    },
                    new LineStyle 
                    {
                        Key = LineStyle.SmallBigDash,
                        Stroke = new DoubleCollection(new List<double>() {5, 2, 20, 4}) 
                    },
                    new LineStyle 
                    {
                        Key = LineStyle.DashWithSpace,
                        Stroke = new DoubleCollection(new List<double>() {2, 4}) 
                    },

                };
        }
    }
}
