using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// Shared state for the wizard pages. Only the relevant settings go back to the source data on
    /// copy.
    /// </summary>
    public interface IWizardData
    {
        //This is used to determine which port on the FS9XX was selected to setup
        byte PortNumber { get; }

        //This has the current data downloaded from the FS9XX
        IProgrammingData SourceProgrammingData { get; }

        //This is the data the wizard will be changing
        IProgrammingData WizardProgrammingData { get; }

        //Used for calculations
        int NumberOfSamples { get; set; }
        /// <summary>
        /// This enum is separate from the one of the same name in the other wizard namespace, so
        /// the two cannot be swapped.
        /// </summary>
        SensorHeightMeasurementMethodType MeasurementMethod { get; set; }
        float UserMeasuredLevel { get; set; }
        float UserAverageVelocity { get; set; }
        float SensorLevel { get; set; }
        float SensorVelocity { get; set; }
        float SensorSurchargeLevel { get; set; }

        //used to copy data from WizardProgrammingData to SourceProgrammingData
        //as the user visits each page, if the user clicks OK at the end, or goes back and 
        //changes the value, then the wizard will copy data from the ProgramSettings of WizardProgrammingData 
        // that are relavent to the wizard to the ProgramSettings of SourceProgrammingData
        void CopyProgrammingData(IProgrammingData source, IProgrammingData target);
    }

    public enum SensorHeightMeasurementMethodType
    {
        DirectMeasurement,
        IndirectMeasurement
    }
}
