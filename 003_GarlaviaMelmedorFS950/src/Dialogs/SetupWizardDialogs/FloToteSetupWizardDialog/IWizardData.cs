using Garlavia.Melmedor.FS950.Comparables;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    /// <summary>
    /// Shared state for the wizard pages. Sensor readings are averaged over NumberOfSamples and set
    /// against the values the user measured.
    /// </summary>
    public interface IWizardData
    {
        //This is used to determine which port on the FS9XX was selected to setup
        byte PortNumber { get; }

        //This has the current data downloaded from the FS9XX
        IProgrammingData SourceProgrammingData { get; }

        //This is the data the wizard will be changing
        IProgrammingData WizardProgrammingData { get; }

        //Data from sensor
        int NumberOfSamples { get; set; }
        float UserMeasuredLevel { get; set; }
        float UserAverageVelocity { get; set; }
        /// <summary>
        /// The raw level is read before any calibration, so the offset can be worked out from it.
        /// </summary>
        float SensorRawLevel { get; set; }
        float SensorPointVelocity { get; set; }

        //used to copy data from WizardProgrammingData to SourceProgrammingData
        //as the user visits each page, if the user clicks OK at the end, or goes back and 
        //changes the value, then the wizard will copy data from the ProgramSettings of WizardProgrammingData 
        // that are relavent to the wizard to the ProgramSettings of SourceProgrammingData
        void CopyProgrammingData(IProgrammingData source,  IProgrammingData target);
    }
}
