using System.Windows;
using System.Windows.Controls;

namespace Garlavia.Melmedor.Infrastructure.Controls.SiteChannelSelector
{
    /// <summary>
    /// Picks a site and the two channels of a scatter plot; the view model is set through
    /// ViewModel, as for SiteChannelSelector.
    /// </summary>
    public partial class SiteTwoChannelSelector : UserControl
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel", typeof(SiteTwoChannelSelectorViewModel), typeof(SiteTwoChannelSelector),
            new PropertyMetadata((obj, e) => ((SiteTwoChannelSelector)obj).LayoutRoot.DataContext = e.NewValue));

        public SiteTwoChannelSelector()
        {
            InitializeComponent();
        }

        public SiteTwoChannelSelectorViewModel ViewModel
        {
            get { return (SiteTwoChannelSelectorViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
    }
}
