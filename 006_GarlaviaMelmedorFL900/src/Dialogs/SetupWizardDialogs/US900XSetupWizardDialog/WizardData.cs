using System;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// Holds the port number, an editable copy of the programming data, and values passed between
    /// pages.
    /// </summary>
    public class WizardData : IWizardData
    {
        /// <summary>
        /// Edits go to a new ProgrammingData. The source stays untouched until the finish page
        /// copies the edits back.
        /// </summary>
        public WizardData(IProgrammingData sourceProgrammingData, byte portNumber)
        {
            SourceProgrammingData = sourceProgrammingData;
            PortNumber = portNumber;
            WizardProgrammingData = new ProgrammingData();
            WizardProgrammingData.InstrumentDescriptor.Copy(sourceProgrammingData.InstrumentDescriptor);
            CopyProgrammingData(SourceProgrammingData, WizardProgrammingData);
        }

        public byte PortNumber { get; private set; }

        /// <summary>
        /// Gets the original programming data.
        /// </summary>
        public IProgrammingData SourceProgrammingData { get; private set; }

        /// <summary>
        /// Gets the wizard programming data, a temporary copy of the original programming data.
        /// </summary>
        public IProgrammingData WizardProgrammingData { get; private set; }

        /// <summary>
        /// Gets or sets the number of measurest taken.
        /// </summary>
        public int NumberOfSamples { get; set; }

        /// <summary>
        /// Gets or sets water depth measurement type.
        /// </summary>
        public SensorHeightMeasurementMethodType MeasurementMethod { get; set; }

        /// <summary>
        /// Gets or sets user measured level.
        /// </summary>
        public float UserMeasuredLevel { get; set; }

        /// <summary>
        /// Gets or sets user measured Average Velocity.
        /// </summary>
        public float UserAverageVelocity { get; set; }

        /// <summary>
        /// Gets or sets sensor measured level.
        /// </summary>
        public float SensorLevel { get; set; }

        /// <summary>
        /// Gets or sets sensor measured velocity.
        /// </summary>
        public float SensorVelocity { get; set; }

        /// <summary>
        /// Gets or sets sensor measured surcharge level.
        /// </summary>
        public float SensorSurchargeLevel { get; set; }

        /// <summary>
        /// Copies the programming data.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        public void CopyProgrammingData(IProgrammingData source, IProgrammingData target)
        {
            // Both checks run before anything is written, so a null argument leaves the target
            // unchanged.
            if (source == null) throw new ArgumentNullException("source");
            if (target == null) throw new ArgumentNullException("target");
            // Copies from source to target. The constructor copies the source into the wizard
            // copy, and the finish page copies the wizard copy back.
            target.CopyFrom(source);
        }

    }
}
