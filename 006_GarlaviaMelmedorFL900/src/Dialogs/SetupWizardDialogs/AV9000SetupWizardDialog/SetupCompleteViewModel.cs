/*
 * Last page of the AV9000 wizard. It picks the chosen port's sensor settings from the wizard's
 * working copy of the programming data. It then exposes the level calibration, the user's level,
 * the calculated level and the level unit for display. On finish it copies the working copy back
 * into the source data and closes the window, or else logs the failure and shows its message.
 */
using System;
using System.IO;
using System.Windows;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.FL900.Converters;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Microsoft.Practices.Prism.Logging;
using System.Diagnostics.CodeAnalysis;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.AV9000SetupWizardDialog
{
    /// <summary>
    /// The SetupCompleteViewModel
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "the nature of this class requires access to many different types to performs its responsibilities")]
    public class SetupCompleteViewModel : WizardPageViewModelBase
    {
        #region Members

        /// <summary>
        /// Message shown when OnFinish fails; null until then.
        /// </summary>
        private string _errorMessage;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SetupCompleteViewModel"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="setupWizardData">The setup wizard data.</param>
        public SetupCompleteViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData)
            : base(owner)
        {
            SetupWizardData = setupWizardData;
            // Ports 1 to 4 map to Port1Sensor through Port4Sensor, e.g. port 2 reads Port2Sensor.
            // Any other number throws here, and since the wizard builds this page in its own
            // constructor, the whole wizard then fails to open.
            switch (SetupWizardData.PortNumber)
            {
                case 1:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port1Sensor;
                    break;
                case 2:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port2Sensor;
                    break;
                case 3:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port3Sensor;
                    break;
                case 4:
                    PortInfo = SetupWizardData.WizardProgrammingData.Port4Sensor;
                    break;
                default: throw new InvalidDataException("Invalid Port Number");
            }
        }

        #region Properties

        public MeasurementUnitType LevelBaseUnit
        {
            // Fixed to inches whatever unit the port uses.
            get { return MeasurementUnitType.Inches; }
        }

        public MeasurementUnitType LevelUserUnit
        {
            // Read from PortInfo on each get, so it follows the working copy's current LevelUnit.
            get { return MeasurementUnitConverter.GetUnitType(PortInfo.LevelUnit); }
        }

        public string LevelUserUnitText
        {
            get
            {
                return LevelUserUnit.GetShortName();
            }
        }

        private IWizardData SetupWizardData { get; set; }

        public SensorPortManager PortInfo { get; set; }

        public float LevelCalibration
        {
            // Read from the working copy, so it shows the value that Finish copies back.
            get { return PortInfo.AV9000Settings.LevelCalibration; }
        }

        /// <summary>
        /// Both read the shared wizard data on each get; this class raises no change notice for
        /// them.
        /// </summary>
        public float ActualLevel { get { return SetupWizardData.UserMeasuredLevel; } }

        public float MeasuredLevel { get { return SetupWizardData.CalculatedLevel; } }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                if (_errorMessage == value) return;
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }
        #endregion

        #region WizardPageViewModelBase Overrides

        public override bool IsValid()
        {
            // Always valid, so Finish opens whenever the page's IsNextEnabled is set.
            return true;
        }

        public string SensorImageSource
        {
            get { return @"pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/AV9000CALgood.bmp"; }
        }

        public override void OnFinish()
        {
            try
            {
                //copy local program settings back to main 
                SetupWizardData.CopyProgrammingData(SetupWizardData.WizardProgrammingData, SetupWizardData.SourceProgrammingData);

                // Reached only if the copy succeeded; a throw skips this close.
                Owner.DoCloseWindow();
            }
            catch (Exception ex)
            {
                // Caught rather than rethrown, so the exception does not leave OnFinish; the full
                // text goes to the log and only the message goes to ErrorMessage for display.
                AppLogger.Log(String.Format("SetupCompleteViewModel.OnFinish exception: {0}", ex), Category.Exception, Priority.High);
                ErrorMessage = ex.Message;
            }
        }
        #endregion
    }
}
