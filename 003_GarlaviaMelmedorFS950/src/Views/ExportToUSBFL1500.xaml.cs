/*
 * MEF-exported view under the ExportToUSBFL1500 contract, with one shared instance per container;
 * MEF supplies an FS950ImportFromUsbViewModel through the ViewModel property, which becomes the
 * data context.
 */
namespace Garlavia.Melmedor.FS950.Views
{
    #region Using Directives

    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using Garlavia.Melmedor.FS950.ViewModels;

    #endregion

    /// <summary>
    /// Interaction logic for ExportToUSBFL1500.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(ViewName)]
    public partial class ExportToUSBFL1500 : UserControl
    {
        public const string ViewName = "ExportToUSBFL1500";

        public ExportToUSBFL1500()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Assigning the property sets DataContext; the getter returns null whenever DataContext
        /// holds an object of another type.
        /// </summary>
        [Import()]
        public FS950ImportFromUsbViewModel ViewModel
        {
            get { return this.DataContext as FS950ImportFromUsbViewModel; }
            set { this.DataContext = value; }
        }
    }
}
