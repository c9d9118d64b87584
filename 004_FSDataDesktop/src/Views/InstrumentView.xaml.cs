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
    public partial class InstrumentView : UserControl
    {
        public InstrumentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by MEF during composition; the getter returns null whenever DataContext is not an
        /// InstrumentViewModel.
        /// </summary>
        [Import]
        public InstrumentViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as InstrumentViewModel; }
        }
    }
}
