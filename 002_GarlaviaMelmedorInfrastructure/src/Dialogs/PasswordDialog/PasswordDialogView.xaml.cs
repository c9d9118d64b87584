/*
 * Password window that builds its XAML layout and, once loaded, moves keyboard focus to its first
 * focusable element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Garlavia.Melmedor.Infrastructure.Dialogs.PasswordDialog
{
    /// <summary>
    /// Password Dialog View
    /// </summary>
    public partial class PasswordDialogView : Window
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PasswordDialogView()
        {
            InitializeComponent();
            Loaded += (sender, e) => MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }
    }
}
