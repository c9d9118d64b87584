using System;
using Garlavia.Melmedor.FL900.Programming;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    public class WizardData : IWizardData
    {
        public WizardData(IProgrammingData sourceProgrammingData, byte portNumber)
        {
            // The wizard edits a separate ProgrammingData, and SourceProgrammingData changes only
            // when Finish copies the edits back.
            SourceProgrammingData = sourceProgrammingData;
            // use a temporary object for setup, after it has finished successfully we 
            // copy this object back to the main programming object
            PortNumber = portNumber;
            WizardProgrammingData = new ProgrammingData();             // create new object to store the wizard settings
            
            // copy the qa instrument info
            // don't copy the sensor info, we build on it during the wizard
            WizardProgrammingData.InstrumentDescriptor.Copy(sourceProgrammingData.InstrumentDescriptor);

            // The copy starts with the full source settings so that every page opens with the
            // current values.
            CopyProgrammingData(SourceProgrammingData, WizardProgrammingData);
        }

        #region Implementation of IWizardData
        public byte PortNumber { get; private set; }

        public IProgrammingData SourceProgrammingData { get; private set; }

        public IProgrammingData WizardProgrammingData { get; private set; }

        public SensorCalibrationType CalibrationType { get; set; }

        public int NumberOfSamples { get; set; }

        public float UserMeasuredLevel { get; set; }

        public float CalculatedLevel { get; set; }
        #endregion

        public void CopyProgrammingData(IProgrammingData source, IProgrammingData target)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // Both arguments are checked first, so a null never reaches CopyFrom.
            target.CopyFrom(source);
        }
    }
}
