/*
 * Code-behind for a control that binds to a TotalizersUnitsViewModel built from the programming
 * data and an index passed to its constructor.
 */
namespace Garlavia.Melmedor.FS950
{
    using System.Windows;
    using System.Windows.Controls;
    using Garlavia.Melmedor.FS950.Programming;
    using Garlavia.Melmedor.FS950.Totalizers;

    /// <summary>
    /// Interaction logic for TotalizerUnits.xaml
    /// </summary>
    public partial class TotalizerUnits : UserControl
    {
        private IProgrammingData ProgrammingData
        {
            get;
            set;
        }

        public TotalizerUnits(IProgrammingData programmingData, int index)
        {
            ProgrammingData = programmingData;
            InitializeComponent();
            // Set after InitializeComponent, so bindings declared in the XAML resolve against this
            // view model.
            DataContext = new TotalizersUnitsViewModel(programmingData, index);
        }
    }
}
