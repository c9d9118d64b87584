/*
 * Edits one geographic position as degrees, decimal minutes and a hemisphere choice for each axis,
 * with the committed values held in the float dependency properties Latitude and Longitude.
 * Writing a property runs its change callback, which splits the value into the text boxes and
 * hemisphere combo box and refreshes the combined decimal readout. While the user types or changes
 * a hemisphere, the fields are reparsed only to refresh that readout. The property itself is
 * written back from the fields when the field group loses focus. Parsing clamps out-of-range or
 * unreadable input rather than rejecting it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using C1.WPF;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.Infrastructure.Controls
{
    /// <summary>
    ///     Interaction logic for LatLngEdit control.
    /// </summary>
    /// <remarks>
    ///     This control is flexible and robust in the following ways:
    ///     1) uses current UI Culture for decimal digit settings, etc.
    ///     2) non-N/S/E/W hemisphere selections (as in some languages, special characters, etc.) work too.
    /// </remarks>
    public partial class LatLngEdit : INotifyPropertyChanged
    {
        public LatLngEdit()
        {
            InitializeComponent();
            // Binding the inner layout root to the control lets its XAML bindings reach this
            // control's members, while the DataContext that a host sets on the control itself is
            // left alone.
            LayoutRoot.DataContext = this;
            // The format hints are written with a '.' in markup; swapping in the UI culture's
            // separator makes such a hint show ',' under a culture whose decimal separator is a
            // comma.
            LatFormat.Text = LatFormat.Text.Replace(".", CultureManager.UICulture.NumberFormat.NumberDecimalSeparator);
            LongFormat.Text = LongFormat.Text.Replace(".", CultureManager.UICulture.NumberFormat.NumberDecimalSeparator);
        }

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// Raised from the CLR setters of Latitude and Longitude after SetValue, in addition to the
        /// dependency property's own change notification.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local before the null check avoids a race where the last
            // handler unsubscribes between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        #endregion

        #region Latitude

        /// <summary>
        /// Item positions in the hemisphere combo box; only the selected index is read, never the
        /// item text, so the XAML item order must match these indexes.
        /// </summary>
        private const int NorthIndex = 0;
        private const int SouthIndex = 1;

        public static readonly DependencyProperty LatitudeProperty =
            DependencyProperty.Register("Latitude", typeof(float), typeof(LatLngEdit),
            new PropertyMetadata(OnLatitudeChanged));

        public float Latitude
        {
            get { return (float)GetValue(LatitudeProperty); }
            set
            {
                SetValue(LatitudeProperty, value);
                OnPropertyChanged("Latitude");
            }
        }

        /// <summary>
        /// WPF invokes this callback only when the effective value actually changes, so setting the
        /// same latitude again leaves the fields as the user left them.
        /// </summary>
        private static void OnLatitudeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var latitudeControl = obj as LatLngEdit;

            if (null != latitudeControl)
            {
                latitudeControl.UpdateLatitude((float)e.NewValue);
            }
        }

        private void UpdateLatitude(float latitude)
        {
            // Zero is not greater than zero, so 0 selects the south entry; any positive value
            // selects north.
            cbLatitudeHemisphere.SelectedIndex = (latitude > 0f) ? NorthIndex : SouthIndex;

            // The cast truncates toward zero before Abs, so -33.5 gives 33 degrees rather than 34.
            int deg = Math.Abs((int)latitude);
            tbLatitudeDegrees.Text = String.Format(CultureInfo.CurrentUICulture, "{0}", deg);

            // The fractional part keeps the input's sign, so Abs is needed: -33.5 gives |-0.5 ×
            // 60| = 30, shown as 30.000 with the culture's decimal separator.
            float min = Math.Abs((latitude - (int)latitude) * 60f);
            tbLatitudeMinutes.Text = String.Format(CultureInfo.CurrentUICulture, "{0:0.000}", min);

            // Pairs the new latitude with the committed Longitude for the readout.
            UpdateCoordinateText(latitude, Longitude);
        }

        /// <summary>
        /// Rebuilds a signed latitude from the degree and minute text and the hemisphere index; it
        /// reads the controls, not the Latitude property.
        /// </summary>
        private float CalculateLatitude()
        {
            int deg;
            float min;

            try
            {
                // Degrees are clamped to 0..89, so "95" becomes 89 and "-5" becomes 0; with the
                // minutes cap below, the total stays just under 90.
                deg = Convert.ToInt32(tbLatitudeDegrees.Text, CultureManager.UICulture);
                if (deg > 89)
                {
                    deg = 89;
                }
                else if (deg < 0)
                {
                    deg = 0;
                }
            }
            catch (Exception ex)
            {
                // Empty or non-numeric text throws FormatException and too-large numbers throw
                // OverflowException; both count as 0 degrees so typing never throws, while any
                // other exception is rethrown.
                if (ex is FormatException || ex is OverflowException)
                {
                    deg = 0;
                }
                else
                {
                    throw;
                }
            }

            try
            {
                // Minutes are only capped above, at 59.999; no lower bound is applied here.
                min = Convert.ToSingle(tbLatitudeMinutes.Text, CultureManager.UICulture);
                if (min > 59.999f)
                {
                    min = 59.999f;
                }
                // Converts minutes to a fraction of a degree: 30.5 minutes becomes about 0.508333.
                min /= 60f;
            }
            catch (Exception ex)
            {
                if (ex is FormatException || ex is OverflowException)
                {
                    min = 0f;
                }
                else
                {
                    throw;
                }
            }

            // Example: 89 degrees and 59.999 minutes give 89 + 0.99998, about 89.99998, negated to
            // about -89.99998 when the south index is selected.
            float latitude = deg + min;

            if (SouthIndex == cbLatitudeHemisphere.SelectedIndex)
            {
                latitude = -latitude;
            }

            return latitude;
        }

        #endregion // Latitude

        #region Longitude

        /// <summary>
        /// Same index convention as the latitude hemisphere combo box, here for east and west.
        /// </summary>
        private const int EastIndex = 0;
        private const int WestIndex = 1;

        public static readonly DependencyProperty LongitudeProperty =
            DependencyProperty.Register("Longitude", typeof(float), typeof(LatLngEdit),
            new PropertyMetadata(OnLongitudeChanged));

        public float Longitude
        {
            get { return (float)GetValue(LongitudeProperty); }
            set
            {
                SetValue(LongitudeProperty, value);
                OnPropertyChanged("Longitude");
            }
        }

        private static void OnLongitudeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var longitudeControl = obj as LatLngEdit;

            if (null != longitudeControl)
            {
                longitudeControl.UpdateLongitude((float)e.NewValue);
            }
        }

        private void UpdateLongitude(float longitude)
        {
            // As for latitude, 0 maps to the west entry.
            cbLongitudeHemisphere.SelectedIndex = (longitude > 0f) ? EastIndex : WestIndex;

            int deg = Math.Abs((int)longitude);
            tbLongitudeDegrees.Text = String.Format(CultureInfo.CurrentUICulture, "{0}", deg);

            float min = Math.Abs((longitude - (int)longitude) * 60f);
            tbLongitudeMinutes.Text = String.Format(CultureInfo.CurrentUICulture, "{0:0.000}", min);

            UpdateCoordinateText(Latitude, longitude);
        }

        private float CalculateLongitude()
        {
            int deg;
            float min;

            try
            {
                deg = Convert.ToInt32(tbLongitudeDegrees.Text, CultureManager.UICulture);
                // Clamped to 0..179 degrees, so with minutes capped at 59.999 the magnitude stays
                // just under 180. Example: west, "122", "30.5" yields -(122 + 0.508333) =
                // -122.508333.
                if (deg > 179)
                {
                    deg = 179;
                }
                else if (deg < 0)
                {
                    deg = 0;
                }
            }
            catch (Exception ex)
            {
                if (ex is FormatException || ex is OverflowException)
                {
                    deg = 0;
                }
                else
                {
                    throw;
                }
            }


            try
            {
                min = Convert.ToSingle(tbLongitudeMinutes.Text, CultureManager.UICulture);
                if (min > 59.999f)
                {
                    min = 59.999f;
                }
                min /= 60f;
            }
            catch (Exception ex)
            {
                if (ex is FormatException || ex is OverflowException)
                {
                    min = 0f;
                }
                else
                {
                    throw;
                }
            }

            float longitude = deg + min;

            if (WestIndex == cbLongitudeHemisphere.SelectedIndex)
            {
                longitude = -longitude;
            }

            return longitude;
        }

        #endregion // Longitude

        #region Geographic Coordinates

        private void CbLatitudeHemisphere_OnSelectedItemChanged(object sender, PropertyChangedEventArgs<object> e)
        {
            //elements are already updated
            float tempLatitude = CalculateLatitude();
            // Pairs the reparsed latitude with the committed Longitude, so the readout previews
            // the edit before it is committed.
            UpdateCoordinateText(tempLatitude, Longitude);

            //Don't update the public latitude until the person is finished with the combobox
        }

        private void Latitude_TextChanged(object sender, TextChangedEventArgs e)
        {
            //elements are already updated
            float tempLatitude = CalculateLatitude();
            UpdateCoordinateText(tempLatitude, Longitude);

            //Don't update the public latitude until the person is finished typing
        }

        private void LatitudeControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // Committing runs OnLatitudeChanged when the value differs, which rewrites the fields
            // in normalized form, such as clamped degrees and minutes with three decimals.
            Latitude = CalculateLatitude();
        }

        /// <summary>
        /// Mirrors the latitude handlers, pairing the reparsed longitude with the committed
        /// Latitude; Longitude itself is written only on lost focus.
        /// </summary>
        private void CbLongitudeHemisphere_OnSelectedItemChanged(object sender, PropertyChangedEventArgs<object> e)
        {
            float tempLong = CalculateLongitude();
            UpdateCoordinateText(Latitude, tempLong);
        }

        private void Longitude_TextChanged(object sender, TextChangedEventArgs e)
        {
            float tempLongitude = CalculateLongitude();
            UpdateCoordinateText(Latitude, tempLongitude);
        }
        
        private void LongitudeControl_LostFocus(object sender, RoutedEventArgs e)
        {
            Longitude = CalculateLongitude();
        }

        /// <summary>
        /// Shows decimal degrees to three places joined by " , ", for example -33.500 , 151.250
        /// under a culture that uses '.'.
        /// </summary>
        private void UpdateCoordinateText(float latitude, float longitude)
        {
            tbCoordinateText.Text = string.Format(CultureInfo.CurrentUICulture,"{0:0.000} , {1:0.000}", latitude, longitude);
        }

        #endregion // Geographic Coordinates
    }
}
