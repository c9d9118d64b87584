/*
 * A XAML markup extension whose value is its Text property; the other properties only hold
 * attribute values and play no part in the result.
 */
namespace Garlavia.Melmedor.Infrastructure.MarkupExtension
{
    using System;
    using System.Windows.Markup;

    public class ResStringExtension : MarkupExtension
    {
        public String Text { get; set; }

        public String Comment { get; set; }

        public String Font { get; set; }

        public String Id { get; set; }

        public String Size { get; set; }

        public String Weight { get; set; }

        public String Width { get; set; }

        public ResStringExtension()
        {
            // Initialize gives every string property except Comment and Size an empty default, so
            // an unset Text yields an empty string, not null.
            this.Initialize();
        }

        public ResStringExtension(String text)
        {
            this.Initialize();
            // Text is set after Initialize so that the empty default does not overwrite the
            // constructor argument.
            this.Text = text;
        }

        private void Initialize()
        {
            this.Text         = String.Empty;
            this.Font         = String.Empty;
            this.Id           = String.Empty;
            this.Weight       = String.Empty;
            this.Width        = String.Empty;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Text;
        }
    }
}
