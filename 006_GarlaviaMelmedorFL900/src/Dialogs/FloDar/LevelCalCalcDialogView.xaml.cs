/*
 * Code-behind for the level calibration dialog window: after the XAML loads, the title bar takes
 * mouse presses, so the window can be dragged by it, and a double-click on it restores the normal
 * window size.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

namespace Garlavia.Melmedor.FL900.Dialogs.FloDar
{
    /// <summary>
    /// LevelCal Calc Dialog view
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Reviewed. Suppression is OK here.")]
    public partial class LevelCalCalcDialogView : Window
    {
        /// <summary>
        /// Initializes a new instance of the LevelCalCalcDialogView class.
        /// </summary>
        public LevelCalCalcDialogView()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent, which creates the named ViewTitleBar element
            // from the XAML.
            ViewTitleBar.MouseDown += OnViewTitleBarMouseDown;
        }

        private void OnViewTitleBarMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Checked before the button test and returns early, so a double-click restores the
            // window and never starts a drag.
            if (e.ClickCount == 2)
            {
                WindowState = WindowState.Normal;
                return;
            }

            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
