namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.FloToteSetupWizardDialog
{
    using System;
    using Programming;

    /// <summary>
    /// Data used across all pages of the Level-Flo setup wizard.
    /// </summary>
    public class WizardData : IWizardData
    {
        public WizardData(IProgrammingData sourceProgrammingData, byte portNumber)
        {
            this.SourceProgrammingData = sourceProgrammingData;
            this.PortNumber = portNumber;

            this.WizardProgrammingData = new ProgrammingData();
            this.WizardProgrammingData.InstrumentDescriptor.Copy(sourceProgrammingData.InstrumentDescriptor);

            this.CopyProgrammingData(this.SourceProgrammingData, this.WizardProgrammingData);
        }

        /// <summary>
        /// 1-based port number.
        /// </summary>
        public byte PortNumber { get; private set; }

        /// <summary>
        /// Source programming data.
        /// </summary>
        public IProgrammingData SourceProgrammingData { get; private set; }

        /// <summary>
        /// Programming data modified/used by this setup wizard.
        /// </summary>
        public IProgrammingData WizardProgrammingData { get; private set; }

        /// <summary>
        /// Number of samples ot gather for Vmax entry.
        /// </summary>
        public int NumberOfSamples { get; set; }

        /// <summary>
        /// Measured level (in base unit).
        /// </summary>
        public float UserMeasuredLevel { get; set; }

        /// <summary>
        /// Average velocity (in base unit).
        /// </summary>
        public float UserAverageVelocity { get; set; }

        /// <summary>
        /// Raw sensor level.
        /// </summary>
        public float SensorRawLevel { get; set; }

        /// <summary>
        /// Sensor point velocity.
        /// </summary>
        public float SensorPointVelocity { get; set; }

        /// <summary>
        /// Copies programming data.
        /// </summary>
        /// <param name="source">Source programming data.</param>
        /// <param name="target">Target programming data.</param>
        public void CopyProgrammingData(IProgrammingData source, IProgrammingData target)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("source");
            }

            if (target == null)
            {
                throw new System.ArgumentNullException("target");
            }

            target.CopyFrom(source);
        }
    }
}
