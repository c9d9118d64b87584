// Stands in for ComponentOne's C1.WPF.PdfViewer.C1PdfViewer: shows the pages of a PDF such as
// C1PdfDocument writes (text, rectangles, RGB images), read back with PDFsharp, one under the other.
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

namespace C1.WPF.PdfViewer
{
    public class C1PdfViewer : ScrollViewer
    {
        public C1PdfViewer()
        {
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            Background = Brushes.Gray;
        }

        /// <summary>Reads the PDF from the stream's current position and shows its pages; the stream may be closed afterwards.</summary>
        public void LoadDocument(Stream stream)
        {
            var copy = new MemoryStream();
            stream.CopyTo(copy);
            copy.Position = 0;
            var pages = new StackPanel();
            PdfDocument document = PdfReader.Open(copy, PdfDocumentOpenMode.Import);
            foreach (PdfPage page in document.Pages)
                pages.Children.Add(Draw(page));
            Content = pages;
        }

        private static double Number(CObject value)
        {
            if (value is CReal) return ((CReal)value).Value;
            if (value is CInteger) return ((CInteger)value).Value;
            return 0;
        }

        private static Brush Rgb(CSequence operands, bool gray)
        {
            Func<int, byte> part = i => (byte)Math.Round(255 * Math.Max(0, Math.Min(1, Number(operands[gray ? 0 : i]))));
            return new SolidColorBrush(Color.FromRgb(part(0), part(1), part(2)));
        }

        private static Canvas Draw(PdfPage page)
        {
            double height = page.Height;
            var canvas = new Canvas { Width = page.Width, Height = height, Background = Brushes.White, Margin = new Thickness(10), ClipToBounds = true };
            Brush fill = Brushes.Black, stroke = Brushes.Black;
            double fontSize = 10, lineX = 0, lineY = 0;
            bool bold = false;
            double[] matrix = { 1, 0, 0, 1, 0, 0 };
            Rect? path = null;
            foreach (var op in ContentReader.ReadContent(page).OfType<COperator>())
            {
                var a = op.Operands;
                // Only the operators below take effect in this stub, whereas the ComponentOne
                // viewer renders whole PDF pages. Lines and curves (m, l, c), clipping, Q and
                // colour spaces other than RGB and gray are passed over, and cm places only the
                // next image, not text.
                switch (op.Name)
                {
                    case "rg": fill = Rgb(a, false); break;
                    case "g": fill = Rgb(a, true); break;
                    case "RG": stroke = Rgb(a, false); break;
                    case "G": stroke = Rgb(a, true); break;
                    case "BT": lineX = lineY = 0; break;
                    case "Tf":
                        fontSize = Number(a[1]);
                        bold = FontName(page, ((CName)a[0]).Name).Contains("Bold");
                        break;
                    case "Td": lineX += Number(a[0]); lineY += Number(a[1]); break;
                    case "Tm": lineX = Number(a[4]); lineY = Number(a[5]); break;
                    case "Tj":
                    case "TJ":
                        string text = string.Concat((op.Name == "Tj" ? a : (CSequence)a[0]).OfType<CString>().Select(s => s.Value));
                        // In this stub every run of text is set in Arial, bold when the font's
                        // base name contains Bold. The ComponentOne viewer draws each run in the
                        // PDF's own font.
                        var block = new TextBlock { Text = text, FontSize = fontSize, Foreground = fill, FontFamily = new FontFamily("Arial"), FontWeight = bold ? FontWeights.Bold : FontWeights.Normal };
                        Canvas.SetLeft(block, lineX);
                        Canvas.SetTop(block, height - lineY - fontSize * 0.93);
                        canvas.Children.Add(block);
                        break;
                    case "re":
                        double x = Number(a[0]), y = Number(a[1]), w = Number(a[2]), h = Number(a[3]);
                        path = new Rect(Math.Min(x, x + w), height - Math.Max(y, y + h), Math.Abs(w), Math.Abs(h));
                        break;
                    case "f":
                    case "S":
                    case "B":
                        if (path != null)
                        {
                            var shape = new Rectangle { Width = path.Value.Width, Height = path.Value.Height };
                            if (op.Name != "S") shape.Fill = fill;
                            if (op.Name != "f") { shape.Stroke = stroke; shape.StrokeThickness = 1; }
                            Canvas.SetLeft(shape, path.Value.X);
                            Canvas.SetTop(shape, path.Value.Y);
                            canvas.Children.Add(shape);
                        }
                        path = null;
                        break;
                    case "n": path = null; break;
                    case "q": matrix = new double[] { 1, 0, 0, 1, 0, 0 }; break;
                    case "cm": matrix = Enumerable.Range(0, 6).Select(i => Number(a[i])).ToArray(); break;
                    case "Do":
                        var place = new Rect(matrix[4], height - matrix[5] - Math.Abs(matrix[3]), Math.Abs(matrix[0]), Math.Abs(matrix[3]));
                        // Picture gives null for anything but an 8-bit RGB or gray image it can
                        // unpack, so any other image leaves an empty box here, where the
                        // ComponentOne viewer shows it.
                        var image = new Image { Width = place.Width, Height = place.Height, Stretch = Stretch.Fill, Source = Picture(page, ((CName)a[0]).Name) };
                        Canvas.SetLeft(image, place.X);
                        Canvas.SetTop(image, place.Y);
                        canvas.Children.Add(image);
                        break;
                }
            }
            return canvas;
        }

        private static PdfDictionary Resource(PdfPage page, string kind, string name)
        {
            var resources = page.Elements.GetDictionary("/Resources");
            var group = resources == null ? null : resources.Elements.GetDictionary(kind);
            return group == null ? null : group.Elements.GetDictionary(name);
        }

        private static string FontName(PdfPage page, string name)
        {
            var font = Resource(page, "/Font", name);
            return font == null ? string.Empty : font.Elements.GetName("/BaseFont") ?? string.Empty;
        }

        /// <summary>An 8-bit RGB or gray image XObject as a bitmap; null for any other kind.</summary>
        private static BitmapSource Picture(PdfPage page, string name)
        {
            var image = Resource(page, "/XObject", name);
            if (image == null || image.Stream == null || image.Elements.GetInteger("/BitsPerComponent") != 8) return null;
            int width = image.Elements.GetInteger("/Width"), height = image.Elements.GetInteger("/Height");
            bool gray = image.Elements.GetName("/ColorSpace") == "/DeviceGray";
            byte[] pixels;
            try { pixels = image.Stream.UnfilteredValue; }
            catch (Exception) { return null; }
            int stride = width * (gray ? 1 : 3);
            if (pixels == null || pixels.Length < stride * height) return null;
            return BitmapSource.Create(width, height, 96, 96, gray ? PixelFormats.Gray8 : PixelFormats.Rgb24, null, pixels, stride);
        }
    }
}
