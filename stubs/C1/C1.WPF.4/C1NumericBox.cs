// Stands in for ComponentOne's C1.WPF.C1NumericBox: a TextBox editing a double Value within
// Minimum..Maximum, shown with DecimalPlaces decimals.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace C1.WPF
{
    /// <summary>When typed text is turned into Value.</summary>
    public enum SubmitTextMode
    {
        /// <summary>On Enter or when the box loses focus.</summary>
        OnSubmit
    }

    /// <summary>
    /// This stub is a plain TextBox with no up/down buttons and no Increment stepping, unlike
    /// ComponentOne's C1NumericBox, which offers both; here Value changes only through typed text
    /// or a binding.
    /// </summary>
    public class C1NumericBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(C1NumericBox),
            new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnFormatChanged));

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
            "Minimum", typeof(double), typeof(C1NumericBox), new PropertyMetadata(double.MinValue, OnFormatChanged));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
            "Maximum", typeof(double), typeof(C1NumericBox), new PropertyMetadata(double.MaxValue, OnFormatChanged));

        public static readonly DependencyProperty DecimalPlacesProperty = DependencyProperty.Register(
            "DecimalPlaces", typeof(int), typeof(C1NumericBox), new PropertyMetadata(0, OnFormatChanged));

        public C1NumericBox()
        {
            ShowValue();
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public int DecimalPlaces
        {
            get { return (int)GetValue(DecimalPlacesProperty); }
            set { SetValue(DecimalPlacesProperty, value); }
        }

        public SubmitTextMode SubmitText { get; set; }

        private static void OnFormatChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((C1NumericBox)d).ShowValue();
        }

        private void ShowValue()
        {
            Text = Value.ToString("F" + Math.Max(0, DecimalPlaces), CultureInfo.CurrentCulture);
        }

        /// <summary>Parses the text into Value, clamped and rounded; text that is no number restores the old value.</summary>
        private void Submit()
        {
            if (IsReadOnly)
                return;
            double parsed;
            if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed))
            {
                parsed = Math.Round(Math.Min(Maximum, Math.Max(Minimum, parsed)), Math.Min(15, Math.Max(0, DecimalPlaces)));
                Value = parsed;
            }
            ShowValue();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                Submit();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            Submit();
            base.OnLostKeyboardFocus(e);
        }
    }
}
