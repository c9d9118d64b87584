using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// Shared state for the wizard pages. CalibrationType chooses which calibration path the pages
    /// follow.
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
        SensorCalibrationType CalibrationType { get; set; }
        int NumberOfSamples { get; set; }
        float UserMeasuredLevel { get; set; }
        float CalculatedLevel { get; set; }

        //used to copy data from WizardProgrammingData to SourceProgrammingData
        //as the user visits each page, if the user clicks OK at the end, or goes back and 
        //changes the value, then the wizard will copy data from the ProgramSettings of WizardProgrammingData 
        // that are relavent to the wizard to the ProgramSettings of SourceProgrammingData
        void CopyProgrammingData(IProgrammingData source,  IProgrammingData target);
    }

    /// <summary>
    /// Air zero calibrates with the sensor out of the flow; level adjust corrects the level against
    /// a level the user measured in the flow.
    /// </summary>
    public enum SensorCalibrationType
    {
        ZeroCalibrationAir,
        LevelAdjustFlow
    }
}
