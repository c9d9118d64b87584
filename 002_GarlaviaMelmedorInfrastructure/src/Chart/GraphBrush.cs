/*
 * Keeps one shared catalog of named fill styles for chart elements, each pairing a key and a
 * localized display name with a delegate that turns a color into a WPF brush. The static
 * constructor first fills AllGraphBrushes and then indexes it by key into GraphBrushes, so every
 * lookup returns the same instances. Assigning an entry's Color runs its builder and replaces its
 * Brush, so a color change made through one lookup is seen by every other holder of that entry.
 * Apart from Solid and Hollow, each builder draws a line pattern in a unit tile and repeats it
 * across the filled area.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Garlavia.Melmedor.Infrastructure.Properties;
using C1.WPF.C1Chart;

namespace Garlavia.Melmedor.Infrastructure.Chart
{
    /// <summary>
    /// This class contains a list of graph brushes.  It allows the graph object (like a bar) to have an additional primitve fill aside from just color.  
    /// </summary>
    public class GraphBrush
    {
        /// <summary>
        /// Receives the plain WPF color, not this class's own Color type; the Color setter calls it
        /// with the SystemColor of the assigned value and stores the brush it returns.
        /// </summary>
        public delegate Brush BuildBrush(System.Windows.Media.Color color); 

        /// <summary>
        /// Must be set before Color, because the setter invokes it without a null check; each
        /// initializer below lists it ahead of Color for that reason.
        /// </summary>
        public BuildBrush BrushBuilder { get; set; }
        /// <summary>
        /// Stays null until Color is first assigned; the Hollow entry never assigns Color, so its
        /// Brush is only built once a caller sets one.
        /// </summary>
        public Brush Brush { get; private set; }

        /// <summary>
        /// Keys under which entries are stored in GraphBrushes; each is used once, since
        /// Dictionary.Add in BuildGraphBrushesDictionary throws on a repeated key.
        /// </summary>
        public const string Solid = "Solid";
        public const string Hollow = "Hollow";
        public const string UpHillHatch = "UpHillHatch";
        public const string DownHillHatch = "DownHillHatch";
        public const string Grid = "Grid";
        public const string CrossHatch = "CrossHatch";
        public const string Vertical = "Vertical";
        public const string Horizontal = "Horizontal";

        /// <summary>
        /// The setter reads SystemColor from this value and entries default to
        /// Color.Colors["Black"], so this Color is a separate type from System.Windows.Media.Color.
        /// </summary>
        private Color _color;
        /// <summary>
        /// This property is used to set the color irrespective to the property that the brush may or may not represent.  When the developer changes this
        /// property, the backing Brush property is rebuilt from the Color set by the developer.  For a DrawingBrush, the Color set
        /// will be used as the color of the pen and not of the drawing object.  
        /// </summary>
        public Color Color
        {
            get { return _color;}
            set
            {
                _color = value;
                // A new brush is built on every assignment, so a Brush object read earlier keeps
                // the old color; callers must read Brush again after changing Color.
                Brush = BrushBuilder(value.SystemColor);
            }
        }

        public string DisplayName { get; private set; }
        /// <summary>
        /// Set only in the initializers below, always to one of the string constants, and used as
        /// the GraphBrushes key.
        /// </summary>
        public string Key { get; private set; }
        public static List<GraphBrush> AllGraphBrushes { get; private set; }
        /// <summary>
        /// Its public setter lets a caller swap in another dictionary; BuildGraphBrushesDictionary
        /// also replaces it wholesale.
        /// </summary>
        public static Dictionary<string, GraphBrush> GraphBrushes { get; set;}

        static GraphBrush()
        {
            // Must run first: BuildGraphBrushesDictionary iterates AllGraphBrushes and would meet
            // a null list otherwise.
            GetAllGraphBrushes();
            BuildGraphBrushesDictionary();
        }

        /// <summary>
        /// Builds a fresh dictionary from the current list rather than updating the old one, so
        /// calling it again picks up entries added to AllGraphBrushes; a key repeated in the list
        /// makes Add throw ArgumentException.
        /// </summary>
        public static void BuildGraphBrushesDictionary() 
        {
            GraphBrushes = new Dictionary<string, GraphBrush>();
            foreach(GraphBrush brush in AllGraphBrushes)
            {
                GraphBrushes.Add(brush.Key, brush);
            }
        }

        private static void GetAllGraphBrushes()
        {
            // Object initializers assign in written order, which keeps BrushBuilder ahead of Color
            // in each entry. Solid wraps the given color; Hollow ignores its argument and returns
            // a transparent brush whatever color is set.
            AllGraphBrushes = new List<GraphBrush>
            {
                new GraphBrush { Key = Solid, DisplayName = Resources.Infrastructure_Chart_GraphBrush_Solid_DisplayName, BrushBuilder = color => new SolidColorBrush(color), Color = Color.Colors["Black"] },
                new GraphBrush { Key = Hollow, DisplayName = Resources.Infrastructure_Chart_GraphBrush_Hollow_DisplayName, BrushBuilder = (color) => new SolidColorBrush(Colors.Transparent)},
                new GraphBrush
                { 
                  Key = UpHillHatch, 
                  DisplayName = Resources.Infrastructure_Chart_GraphBrush_UpHillHatch_DisplayName,
                  BrushBuilder =  (color) =>
                  { 
                      SolidColorBrush foreground = new SolidColorBrush(color);
                      // One line from the bottom-left corner (0,1) to the top-right corner (1,0)
                      // of a unit tile; each tile's line meets the next one up and to the right,
                      // forming diagonals that rise to the right.
                      var lineSegments = new List<LineSegment>() { new LineSegment(new Point(1,0), true) };
                      var pathGeometry = new PathGeometry(new List<PathFigure> { new PathFigure(new Point(0,1), lineSegments, false) });
                      // Pen width is 0.1 tile units; the figure is open and the fill transparent,
                      // so only the stroke shows and the area between lines stays see-through.
                      GeometryDrawing drawing = new GeometryDrawing(new SolidColorBrush(Colors.Transparent), new Pen(foreground, 0.1), pathGeometry);
                      // Viewport (0,0,1,1) in absolute units makes each tile one unit square and
                      // Stretch.None stops the drawing being resized to it; ScaleTransform(5,5)
                      // then enlarges the tile, so lines repeat every 5 units with a 0.5-unit
                      // stroke.
                      return new DrawingBrush {TileMode = TileMode.Tile, Drawing = drawing, Transform = new ScaleTransform(5,5), Stretch = Stretch.None, Viewport = new Rect(0,0,1,1), ViewportUnits = BrushMappingMode.Absolute};
                  }, 
                  Color = Color.Colors["Black"]
                },
                new GraphBrush
                { 
                  Key = DownHillHatch, 
                  DisplayName = Resources.Infrastructure_Chart_GraphBrush_DownHillHatch_DisplayName,
                  BrushBuilder =  (color) =>
                  { 
                      SolidColorBrush foreground = new SolidColorBrush(color);
                      // Mirror of UpHillHatch: the line runs from top-left (0,0) to bottom-right
                      // (1,1), so the tiled lines fall to the right.
                      var lineSegments = new List<LineSegment>() { new LineSegment(new Point(1,1), true) };
                      var pathGeometry = new PathGeometry(new List<PathFigure> { new PathFigure(new Point(0,0), lineSegments, false) });
                      GeometryDrawing drawing = new GeometryDrawing(new SolidColorBrush(Colors.Transparent), new Pen(foreground, 0.1), pathGeometry);
                      return new DrawingBrush {TileMode = TileMode.Tile, Drawing = drawing, Transform = new ScaleTransform(5,5), Stretch = Stretch.None, Viewport = new Rect(0,0,1,1), ViewportUnits = BrushMappingMode.Absolute};
                  }, 
                  Color = Color.Colors["Black"]
                },
                new GraphBrush
                { 
                    Key = Grid, 
                    DisplayName = Resources.Infrastructure_Chart_GraphBrush_Grid_DisplayName,
                    BrushBuilder =  (color) =>
                    { 
                        SolidColorBrush foreground = new SolidColorBrush(color);
                        // Traces an L from (1,.05) left to (.05,.05) and down to (.05,1); tiled,
                        // the top and left strokes form a square grid. The 0.05 offset is half the
                        // 0.1 pen width, keeping each stroke inside its tile.
                        var lineSegments = new List<LineSegment>() { new LineSegment(new Point(.05,.05), true), new LineSegment(new Point(.05,1), true) };
                        var pathGeometry = new PathGeometry(new List<PathFigure> { new PathFigure(new Point(1,.05), lineSegments, false) });
                        GeometryDrawing drawing = new GeometryDrawing(new SolidColorBrush(Colors.Transparent), new Pen(foreground, 0.1), pathGeometry);
                        // Same tile setup as the hatches, so grid cells come out 5 units on a
                        // side.
                        return new DrawingBrush {TileMode = TileMode.Tile, Drawing = drawing, Transform = new ScaleTransform(5,5), Stretch = Stretch.None, Viewport = new Rect(0,0,1,1), ViewportUnits = BrushMappingMode.Absolute};
                    }, 
                    Color = Color.Colors["Black"]
                },
                new GraphBrush
                { 
                  Key = CrossHatch, 
                  DisplayName = Resources.Infrastructure_Chart_GraphBrush_CrossHatch_DisplayName,
                  BrushBuilder =  (color) =>
                  { 
                      SolidColorBrush foreground = new SolidColorBrush(color);
                      var lineSegments = new List<LineSegment>() { new LineSegment(new Point(.05,.05), true), new LineSegment(new Point(.05,1), true) };
                      var pathGeometry = new PathGeometry(new List<PathFigure> { new PathFigure(new Point(1,.05), lineSegments, false) });
                      GeometryDrawing drawing = new GeometryDrawing(new SolidColorBrush(Colors.Transparent), new Pen(foreground, 0.1), pathGeometry);
                      // Same L-shaped tile as Grid, but the group applies the 5x scale and then a
                      // 45-degree rotation, turning the square grid into a diamond cross-hatch.
                      var transforms = new TransformGroup();
                      transforms.Children.Add(new ScaleTransform(5,5));
                      transforms.Children.Add(new RotateTransform(45));
                      return new DrawingBrush {TileMode = TileMode.Tile, Drawing = drawing, Transform = transforms, Stretch = Stretch.None, Viewport = new Rect(0,0,1,1), ViewportUnits = BrushMappingMode.Absolute};
                  }, 
                  Color = Color.Colors["Black"]
                },
                new GraphBrush
                { 
                  Key = Vertical, 
                  DisplayName = Resources.Infrastructure_Chart_GraphBrush_Vertical_DisplayName,
                  BrushBuilder =  (color) =>
                  { 
                      SolidColorBrush foreground = new SolidColorBrush(color);
                      // A vertical line at x = 0.5 from the top to the bottom of the tile; after
                      // scaling the lines sit 5 units apart.
                      var lineSegments = new List<LineSegment>() { new LineSegment(new Point(.5,1), true) };
                      var pathGeometry = new PathGeometry(new List<PathFigure> { new PathFigure(new Point(.5,0), lineSegments, false) });
                      GeometryDrawing drawing = new GeometryDrawing(new SolidColorBrush(Colors.Transparent), new Pen(foreground, 0.1), pathGeometry);
                      return new DrawingBrush {TileMode = TileMode.Tile, Drawing = drawing, Transform = new ScaleTransform(5,5), Stretch = Stretch.None, Viewport = new Rect(0,0,1,1), ViewportUnits = BrushMappingMode.Absolute};
                  }, 
                  Color = Color.Colors["Black"]
                },
                new GraphBrush
                { 
                  Key = Horizontal, 
                  DisplayName = Resources.Infrastructure_Chart_GraphBrush_Horizontal_DisplayName,
                  BrushBuilder =  (color) =>
                  { 
                      SolidColorBrush foreground = new SolidColorBrush(color);
                      var lineSegments = new List<LineSegment>() { new LineSegment(new Point(1,.5), true) };
                      var pathGeometry = new PathGeometry(new List<PathFigure> { new PathFigure(new Point(0,.5), lineSegments, false) });
                      GeometryDrawing drawing = new GeometryDrawing(new SolidColorBrush(Colors.Transparent), new Pen(foreground, 0.1), pathGeometry);
                      return new DrawingBrush {TileMode = TileMode.Tile, Drawing = drawing, Transform = new ScaleTransform(5,5), Stretch = Stretch.None, Viewport = new Rect(0,0,1,1), ViewportUnits = BrushMappingMode.Absolute};
                  }, 
                  Color = Color.Colors["Black"]
                }                                        
           };
        }
    }
}
