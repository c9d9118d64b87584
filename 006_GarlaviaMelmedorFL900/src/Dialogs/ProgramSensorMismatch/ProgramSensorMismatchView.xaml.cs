namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSensorMismatch
{
    /// <summary>
    /// Interaction logic for ProgramSensorMismatchView.xaml
    /// </summary>
    public partial class ProgramSensorMismatchView 
    {
        #region Constructor(s)

        public ProgramSensorMismatchView()
        {
            // InitializeComponent loads the XAML and creates named elements such as ViewTitleBar;
            // code touching them must follow this call.
            InitializeComponent();
        }

        #endregion
    }
}
