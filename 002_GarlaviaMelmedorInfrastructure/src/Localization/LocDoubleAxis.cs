using System.Windows.Controls;

using C1.WPF.C1Chart;

using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.Infrastructure.Localization
{
    public class LocDoubleAxis : Axis
    {
        #region Public Constructors

        public LocDoubleAxis()
        {
            AnnoCreated += (sender, args) =>
            {
                TextBlock label = (TextBlock)args.Label;

                // Por alguna razón, aunque UICulture diga que 'NumberDecimalSeparator' es ',', esto sigue poniendo '.', así que lo comprobamos y cambiamos.
                label.Text = label.Text.Replace(".", CultureManager.UICulture.NumberFormat.NumberDecimalSeparator);
                // Both replacements map to the selected separator, so with "," selected "2.5"
                // shows as "2,5", and with "." selected "2,5" shows as "2.5".
                label.Text = label.Text.Replace(",", CultureManager.UICulture.NumberFormat.NumberDecimalSeparator);
            };
        }

        #endregion Public Constructors
    }
}
