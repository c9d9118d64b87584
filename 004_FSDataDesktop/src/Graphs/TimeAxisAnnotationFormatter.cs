using System;
using System.ComponentModel;
using C1.WPF.C1Chart;
using Garlavia.Melmedor.Infrastructure.Chart;
using Infralution.Localization.Wpf;

namespace FSDataDesktop.Graphs
{
    /// <summary>
    /// Picks the label format and tick spacing for a date time axis from the span that is visible.
    /// </summary>
    public class TimeAxisAnnotationFormatter
    {
        public Axis Axis { get; private set; }

        public TimeAxisAnnotationFormatter(Axis axis)
        {
            if (axis == null)
                throw new ArgumentNullException("axis");

            Axis = axis;
            // The handler keeps the axis formatter alive as long as the axis lives.
            Axis.PropertyChanged += OnAxisPropertyChanged;
        }

        private void OnAxisPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Whenever the scale or value property changes, format the axis
            switch (e.PropertyName)
            {
                case "Scale":
                case "Value":
                FormatAnnotation();
                break;
            }
        }

        public void FormatAnnotation()
        {
            var start = Axis.GetDisplayMinimum().ToDateTime();
            var end = Axis.GetDisplayMaximum().ToDateTime();

            // If the actual min/max are zero, that means shared axis is true and we're not hosted in a chart
            if (Axis.ActualMin == 0 && Axis.ActualMax == 0 && Axis.Min != 0 && Axis.Max != 0)
            {
                start = Axis.Min.ToDateTime();
                end = Axis.Max.ToDateTime();
            }

            // Make sure the values aren't null or empty at all...
            if (start == null) // Sometimes it's not initialized... don't know exactly why
                return;
            if (end == null) // Sometimes it's not initialized either... don't know exactly why
                return;
            // An empty or reversed range leaves the current format alone.
            if (start >= end)
                return;

            // Get a globalized date time format info for this current culture
            if (CultureManager.UICulture == null)
                return; // Fix for locale-changing crash, lost data possible
            var dateTimeFormatInfo = CultureManager.UICulture.DateTimeFormat;

            // Get the duration of the axis
            var duration = end.Value - start.Value;
            // Span limits in days: 1/32 day is 45 minutes, 1/8 day is 3 hours, 2 days, then 93
            // days.
            if (duration.TotalDays <= (1.0 / 32.0))
            {
                Axis.AnnoFormat = dateTimeFormatInfo.ShortTimePattern;
                // MajorUnit is in days, so 5 minutes is 5/1440, about 0.00347.
                Axis.MajorUnit = new TimeSpan(0, 0, 5, 0).TotalDays;
            }
            else if (duration.TotalDays <= (1.0 / 8.0))
            {
                Axis.AnnoFormat = dateTimeFormatInfo.ShortTimePattern;
                Axis.MajorUnit = new TimeSpan(0, 0, 15, 0).TotalDays;
            }
            else if (duration.TotalDays <= 2.0)
            {
                // Zoomed in, use hour:minute as a label
                Axis.AnnoFormat = dateTimeFormatInfo.ShortTimePattern;
                Axis.MajorUnit = new TimeSpan(0, 1, 0, 0).TotalDays;
            }
            else if (duration.TotalDays < 93.0)
            {
                // Zoomed out, use month and day as labels
                Axis.AnnoFormat = dateTimeFormatInfo.ShortDatePattern;
                // NaN lets the chart choose its own tick spacing.
                Axis.MajorUnit = double.NaN;
            }
            else
            {
                // Really zoomed out, use month and year as labels
                Axis.AnnoFormat = dateTimeFormatInfo.YearMonthPattern;
                Axis.MajorUnit = double.NaN;
            }
        }
    }
}
