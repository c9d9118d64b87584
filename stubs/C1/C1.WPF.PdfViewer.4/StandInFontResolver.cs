// Stands in for ComponentOne's own PDF fonts: PDFsharp needs font files; every family is drawn with a
// sans-serif TrueType font found on the machine (Arial on Windows, DejaVu Sans or Liberation Sans on Linux).
using System;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace C1.WPF.Pdf
{
    internal class StandInFontResolver : IFontResolver
    {
        private const string Regular = "StandIn-Sans";
        private const string Bold = "StandIn-Sans-Bold";

        private static readonly string[] RegularFiles =
        {
            WindowsFont("arial.ttf"),
            "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf",
            "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf"
        };

        private static readonly string[] BoldFiles =
        {
            WindowsFont("arialbd.ttf"),
            "/usr/share/fonts/truetype/dejavu/DejaVuSans-Bold.ttf",
            "/usr/share/fonts/truetype/liberation/LiberationSans-Bold.ttf"
        };

        private static string WindowsFont(string file)
        {
            string windir = Environment.GetEnvironmentVariable("WINDIR");
            return string.IsNullOrEmpty(windir) ? file : Path.Combine(windir, "Fonts", file);
        }

        /// <summary>Installs this resolver unless the program has set one.</summary>
        internal static void Install()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new StandInFontResolver();
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            // No italic face is looked for: PDFsharp slants the upright one.
            return new FontResolverInfo(isBold ? Bold : Regular, false, isItalic);
        }

        public byte[] GetFont(string faceName)
        {
            var files = faceName == Bold ? BoldFiles : RegularFiles;
            string found = files.FirstOrDefault(File.Exists);
            if (found == null)
                throw new FileNotFoundException("No font file for PDF text; looked for " + string.Join(", ", files));
            return File.ReadAllBytes(found);
        }
    }
}
