/*
 * A Binding whose ConverterCulture is the Infralution CultureManager.UICulture, captured at
 * construction. A culture object assigned later does not reach bindings created earlier. In the
 * designer the culture is left unset.
 */
using System;
using System.ComponentModel;
using System.Windows.Data;

namespace Garlavia.Melmedor.Infrastructure.Localization
{
    public class LocBinding : Binding
    {
        #region Public Constructors

        public LocBinding()
            : base()
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                ConverterCulture = Infralution.Localization.Wpf.CultureManager.UICulture;
            }
        }

        public LocBinding(String path)
            : base(path)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                ConverterCulture = Infralution.Localization.Wpf.CultureManager.UICulture;
            }
        }

        #endregion Public Constructors
    }
}
