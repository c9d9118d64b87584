/*
 * MEF-exported user control whose imported view model becomes its DataContext; the code-behind
 * adds nothing else.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using FSDataDesktop.ViewModels;

namespace FSDataDesktop.Views
{
    [Export]
    public partial class InstrumentToolsView : UserControl
    {
        public InstrumentToolsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by MEF during composition; the getter returns null whenever DataContext is not an
        /// InstrumentToolsViewModel.
        /// </summary>
        [Import]
        public InstrumentToolsViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as InstrumentToolsViewModel; }
        }
    }
}
