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
    public partial class UserManualsView : UserControl
    {
        public UserManualsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by MEF during composition; the getter returns null whenever DataContext is not a
        /// UserManualsViewModel.
        /// </summary>
        [Import]
        public UserManualsViewModel ViewModel
        {
            set { DataContext = value; }
            get { return DataContext as UserManualsViewModel; }
        }
    }
}
