/*
 * Holds the wizard's shared state. It keeps a separate ProgrammingData copy of the source, so page
 * edits change only that copy until they are copied back. Next to the copy it stores the port
 * number and the user-entered and sensor readings that the pages pass to each other.
 */
using System;
using Garlavia.Melmedor.FS950.Programming;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    public class WizardData : IWizardData
    {
        public WizardData(IProgrammingData sourceProgrammingData, byte portNumber)
        {
            SourceProgrammingData = sourceProgrammingData;
            PortNumber = portNumber;
            // A new object, not a reference to the source; the instrument descriptor is copied
            // before the full CopyFrom is run.
            WizardProgrammingData = new ProgrammingData();
            WizardProgrammingData.InstrumentDescriptor.Copy(sourceProgrammingData.InstrumentDescriptor);
            CopyProgrammingData(SourceProgrammingData, WizardProgrammingData);
        }

        public byte PortNumber { get; private set; }

        public IProgrammingData SourceProgrammingData { get; private set; }

        public IProgrammingData WizardProgrammingData { get; private set; }

        public int NumberOfSamples { get; set; }

        public float UserMeasuredLevel { get; set; }

        public float UserAverageVelocity { get; set; }

        public float SensorRawLevel { get; set; }

        public float SensorPointVelocity { get; set; }

        /// <summary>
        /// The direction of the copy is set by the caller: the constructor copies source to wizard,
        /// and SetupCompleteViewModel.OnFinish copies wizard back to source. A null argument throws
        /// before anything is copied.
        /// </summary>
        public void CopyProgrammingData(IProgrammingData source, IProgrammingData target)
        {
            if (source == null) throw new ArgumentNullException("source");
            if (target == null) throw new ArgumentNullException("target");

            target.CopyFrom(source);
        }
    } 
}
