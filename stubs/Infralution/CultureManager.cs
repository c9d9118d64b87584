// Stands in for Infralution.Localization.Wpf (CultureManager): only the members the program calls.
using System;
using System.Globalization;
using System.Threading;

namespace Infralution.Localization.Wpf
{
    public static class CultureManager
    {
        private static CultureInfo _uiCulture;

        public static event EventHandler UICultureChanged;

        /// <summary>
        /// The UI culture; setting it sets the current thread's UI culture and culture (a neutral culture gives its
        /// specific one) and raises UICultureChanged.
        /// </summary>
        public static CultureInfo UICulture
        {
            get { return _uiCulture ?? (_uiCulture = Thread.CurrentThread.CurrentUICulture); }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                if (ReferenceEquals(value, _uiCulture))
                    return;

                _uiCulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
                Thread.CurrentThread.CurrentCulture = value.IsNeutralCulture ? CultureInfo.CreateSpecificCulture(value.Name) : value;

                var handler = UICultureChanged;
                if (handler != null)
                    handler(null, EventArgs.Empty);
            }
        }
    }
}
