// Stands in for ComponentOne's C1.WPF.Pdf.C1PdfDocument: pages are kept until Save, so earlier pages
// can be drawn on again (CurrentPage); the PDF itself is written by PDFsharp. The methods taking a WPF
// Color, StringFormat or image convert them and hand on to methods that use PDFsharp types only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace C1.WPF.Pdf
{
    public class C1PdfDocument
    {
        private const double LetterWidth = 612;
        private const double LetterHeight = 792;

        private readonly Dictionary<Font, XFont> _fonts = new Dictionary<Font, XFont>();
        private PdfDocument _document;
        private XGraphics _graphics;
        private XGraphics _measure;
        private int _currentPage;
        private bool _landscape;

        static C1PdfDocument()
        {
            StandInFontResolver.Install();
        }

        public C1PdfDocument() : this(PaperKind.Letter, false)
        {
        }

        public C1PdfDocument(PaperKind paperKind, bool landscape)
        {
            _landscape = landscape;
            Pages = new List<object>();
            Clear();
        }

        /// <summary>The pages made so far.</summary>
        public List<object> Pages { get; }

        /// <summary>Orientation of pages made from now on, and of the current page while nothing is drawn on it.</summary>
        public bool Landscape
        {
            get { return _landscape; }
            set
            {
                _landscape = value;
                if (_graphics == null) SetSize(Page);
            }
        }

        /// <summary>Index of the page drawn on.</summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                if (value < 0 || value >= Pages.Count) throw new ArgumentOutOfRangeException("value");
                EndGraphics();
                _currentPage = value;
            }
        }

        /// <summary>The current page in points, origin top left.</summary>
        public Rect PageRectangle
        {
            get { return new Rect(0, 0, (double)Page.Width, (double)Page.Height); }
        }

        private PdfPage Page { get { return (PdfPage)Pages[_currentPage]; } }

        private XGraphics Graphics
        {
            get { return _graphics ?? (_graphics = XGraphics.FromPdfPage(Page, XGraphicsPdfPageOptions.Append)); }
        }

        /// <summary>Drops everything drawn: one empty page.</summary>
        public void Clear()
        {
            EndGraphics();
            _document = new PdfDocument();
            Pages.Clear();
            NewPage();
        }

        public void NewPage()
        {
            EndGraphics();
            var page = _document.AddPage();
            SetSize(page);
            Pages.Add(page);
            _currentPage = Pages.Count - 1;
        }

        private void SetSize(PdfPage page)
        {
            page.Width = _landscape ? LetterHeight : LetterWidth;
            page.Height = _landscape ? LetterWidth : LetterHeight;
        }

        private void EndGraphics()
        {
            if (_graphics != null) _graphics.Dispose();
            _graphics = null;
        }

        /// <summary>Writes the PDF; the stream stays open.</summary>
        public void Save(Stream stream)
        {
            EndGraphics();
            _document.Save(stream, false);
        }

        private XFont ToXFont(Font font)
        {
            XFont result;
            if (!_fonts.TryGetValue(font, out result))
            {
                result = new XFont(font.Name, font.Size, font.Style == PdfFontStyle.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular,
                                   new XPdfFontOptions(PdfFontEncoding.WinAnsi));
                _fonts[font] = result;
            }
            return result;
        }

        private static XColor ToXColor(Color color)
        {
            return XColor.FromArgb(color.A, color.R, color.G, color.B);
        }

        private static XRect ToXRect(Rect rc)
        {
            return new XRect(rc.X, rc.Y, rc.Width, rc.Height);
        }

        public int DrawString(string text, Font font, Color color, Rect rc)
        {
            return DrawText(text, font, ToXColor(color), ToXRect(rc), XStringAlignment.Near, XLineAlignment.Near);
        }

        public int DrawString(string text, Font font, Color color, Rect rc, StringFormat sf)
        {
            XStringAlignment across = sf.Alignment == HorizontalAlignment.Center ? XStringAlignment.Center
                : sf.Alignment == HorizontalAlignment.Right ? XStringAlignment.Far : XStringAlignment.Near;
            XLineAlignment down = sf.LineAlignment == VerticalAlignment.Center ? XLineAlignment.Center
                : sf.LineAlignment == VerticalAlignment.Bottom ? XLineAlignment.Far : XLineAlignment.Near;
            return DrawText(text, font, ToXColor(color), ToXRect(rc), across, down);
        }

        /// <summary>
        /// Draws the text wrapped at word breaks within rc, as many lines as fit (at least one).
        /// Returns the index of the first character not drawn, the text's length when all fit.
        /// </summary>
        private int DrawText(string text, Font font, XColor color, XRect rc, XStringAlignment across, XLineAlignment down)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            XFont xfont = ToXFont(font);
            double lineHeight = xfont.GetHeight();
            var lines = Wrap(text, xfont, rc.Width);
            int fitting = Math.Max(1, Math.Min(lines.Count, (int)Math.Floor(rc.Height / lineHeight + 1e-6)));
            double height = fitting * lineHeight;
            double top = down == XLineAlignment.Center ? rc.Y + (rc.Height - height) / 2
                : down == XLineAlignment.Far ? rc.Bottom - height : rc.Y;
            var brush = new XSolidBrush(color);
            var format = new XStringFormat { Alignment = across, LineAlignment = XLineAlignment.Near };
            for (int i = 0; i < fitting; i++)
                Graphics.DrawString(lines[i].Item1, xfont, brush, new XRect(rc.X, top + i * lineHeight, rc.Width, lineHeight), format);
            return fitting == lines.Count ? text.Length : lines[fitting].Item2;
        }

        /// <summary>Lines of the text no wider than width (a word longer than that gets a line of its own), each with its start index.</summary>
        private List<Tuple<string, int>> Wrap(string text, XFont font, double width)
        {
            var lines = new List<Tuple<string, int>>();
            int start = 0;
            foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                string line = string.Empty;
                int lineStart = start, position = start;
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && Measure(candidate, font) > width)
                    {
                        lines.Add(Tuple.Create(line, lineStart));
                        line = word;
                        lineStart = position;
                    }
                    else
                    {
                        line = candidate;
                    }
                    position += word.Length + 1;
                }
                lines.Add(Tuple.Create(line, lineStart));
                start += paragraph.Length + 1;
            }
            return lines;
        }

        private double Measure(string text, XFont font)
        {
            if (_measure == null)
                _measure = XGraphics.CreateMeasureContext(new XSize(LetterHeight, LetterHeight), XGraphicsUnit.Point, XPageDirection.Downwards);
            return _measure.MeasureString(text, font).Width;
        }

        /// <summary>Size of the text wrapped to width: the widest line by the lines' total height.</summary>
        public Size MeasureString(string text, Font font, double width)
        {
            if (string.IsNullOrEmpty(text)) return new Size(0, 0);
            XFont xfont = ToXFont(font);
            var lines = Wrap(text, xfont, width);
            double widest = 0;
            foreach (var line in lines) widest = Math.Max(widest, Measure(line.Item1, xfont));
            return new Size(widest, lines.Count * xfont.GetHeight());
        }

        public void DrawRectangle(Color color, Rect rc)
        {
            Graphics.DrawRectangle(new XPen(ToXColor(color), 1), ToXRect(rc));
        }

        public void FillRectangle(Color color, Rect rc)
        {
            Graphics.DrawRectangle(new XSolidBrush(ToXColor(color)), ToXRect(rc));
        }

        /// <summary>Draws a bitmap in rc: Uniform keeps its aspect ratio, Fill stretches it, None keeps its size.</summary>
        public void DrawImage(ImageSource img, Rect rc, ContentAlignment align, Stretch stretch)
        {
            var bitmap = img as BitmapSource;
            if (bitmap == null) return;
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            var png = new MemoryStream();
            encoder.Save(png);
            png.Position = 0;
            double width = bitmap.Width * 72 / 96, height = bitmap.Height * 72 / 96;
            if (stretch == Stretch.Fill)
            {
                width = rc.Width;
                height = rc.Height;
            }
            else if (stretch == Stretch.Uniform || stretch == Stretch.UniformToFill)
            {
                double ratioX = rc.Width / width, ratioY = rc.Height / height;
                double ratio = stretch == Stretch.Uniform ? Math.Min(ratioX, ratioY) : Math.Max(ratioX, ratioY);
                width *= ratio;
                height *= ratio;
            }
            DrawPng(png, new XRect(rc.X, rc.Y, width, height));
        }

        private void DrawPng(Stream png, XRect target)
        {
            Graphics.DrawImage(XImage.FromStream(png), target);
        }
    }
}
