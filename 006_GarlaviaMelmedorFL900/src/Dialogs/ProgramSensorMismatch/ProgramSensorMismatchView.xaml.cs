namespace Garlavia.Melmedor.FL900.Dialogs.ProgramSensorMismatch
{
    /// <summary>
    /// Interaction logic for ProgramSensorMismatchView.xaml
    /// </summary>
    public partial class ProgramSensorMismatchView 
    {
        // The constructor is in ProgramSensorMismatchView.2.xaml.cs.
    }
}
