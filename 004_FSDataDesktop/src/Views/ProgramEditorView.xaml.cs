/*
 * A single shared view whose imported ProgramEditorViewModel is stored as its DataContext, which
 * is where its XAML bindings look for data.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using FSDataDesktop.ViewModels;

namespace FSDataDesktop.Views
{
    [Export(typeof(ProgramEditorView))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ProgramEditorView : UserControl
    {
        public ProgramEditorView()
        {
            InitializeComponent();           
        }

        [Import]
        public ProgramEditorViewModel ViewModel
        {
            set { DataContext = value; }
            // Uses "as", so this returns null if the DataContext holds another type.
            get { return DataContext as ProgramEditorViewModel; }
        }
    }
}
