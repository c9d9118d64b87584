/*
 * MEF-exported view under its ViewName contract, with one shared instance per container; MEF
 * supplies an FS950ImportFromUsbViewModel through the ViewModel property, which becomes the data
 * context.
 */
namespace Garlavia.Melmedor.FS950.Views
{
    #region Using Directives

    using System.ComponentModel.Composition;
    using System.Windows.Controls;
    using Garlavia.Melmedor.FS950.ViewModels;

    #endregion

    /// <summary>
    /// Interaction logic for FS950ImportFromUsbView.xaml
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(ViewName)]
    public partial class FS950ImportFromUsbView : UserControl
    {
        /// <summary>
        /// FS950Module registers this constant as ImportFromUsbViewName, so changing it changes
        /// both the export contract and the registered view name.
        /// </summary>
        public const string ViewName = "FS950ImportFromUsbView";

        public FS950ImportFromUsbView()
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
