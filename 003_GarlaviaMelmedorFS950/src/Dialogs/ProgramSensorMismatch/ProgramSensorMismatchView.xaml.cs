namespace Garlavia.Melmedor.FS950.Dialogs.ProgramSensorMismatch
{
    using System.Windows;

    public partial class ProgramSensorMismatchView : Window
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="ProgramSensorMismatchView" /> class.
        /// </summary>
        public ProgramSensorMismatchView()
        {
            // This window has no title bar drag handler, unlike ProgramFS950DialogView.
            InitializeComponent();
        }
        #endregion
    }
}
