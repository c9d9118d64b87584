/*
 * A Binding whose ConverterCulture is the thread's CurrentCulture, captured at construction,
 * instead of the target element's Language that WPF uses when none is set. In the designer the
 * culture is left unset.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;

namespace Garlavia.Melmedor.Infrastructure.Localization
{
    public class CurrentCultureBinding : Binding
    {
        #region Public Constructors

        public CurrentCultureBinding()
            : base()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                ConverterCulture = CultureInfo.CurrentCulture;
            }
        }

        public CurrentCultureBinding(string path)
            : base(path)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                ConverterCulture = CultureInfo.CurrentCulture;
            }
        }

        #endregion Public Constructors
    }
}
