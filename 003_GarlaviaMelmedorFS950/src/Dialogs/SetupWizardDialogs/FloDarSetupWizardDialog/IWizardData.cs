using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloDarSetupWizardDialog
{
    /// <summary>
    /// Shared state for the wizard pages. The wizard edits WizardProgrammingData, and the results
    /// reach SourceProgrammingData only through CopyProgrammingData.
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
        /// Selects how the sensor height is found, and so which user inputs the calculation reads.
        /// </summary>
        SensorHeightMeasurementMethodType MeasurementMethod { get; set; }
        float UserMeasuredLevel { get; set; }
        float UserAverageVelocity { get; set; }
        /// <summary>
        /// The sensor distance is used only by the height calculation, together with the measured
        /// level.
        /// </summary>
        float SensorDistance { get; set; }
        float SensorLevel { get; set; }
        float SensorVelocity { get; set; }
        float SensorSurchargeLevel { get; set; }
        ProfileMethodType UserVelocityProfileMethod { get; set; }

        //used to copy data from WizardProgrammingData to SourceProgrammingData
        //as the user visits each page, if the user clicks OK at the end, or goes back and 
        //changes the value, then the wizard will copy data from the ProgramSettings of WizardProgrammingData 
        // that are relavent to the wizard to the ProgramSettings of SourceProgrammingData
        void CopyProgrammingData(IProgrammingData source, IProgrammingData target);
    }

    /// <summary>
    /// Direct means the height is measured in place; indirect means it is derived from readings.
    /// </summary>
    public enum SensorHeightMeasurementMethodType
    {
        DirectMeasurement,
        IndirectMeasurement
    }
}
