using System;
using Garlavia.Melmedor.FS950.Programming;
using Modbus.Garlavia.FS950;
using Modbus.Garlavia.FS950.Enumerations;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Microsoft.Practices.Prism.Logging;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.FS950.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// View model that provides data and UI logic for the setup wizard "SetupComplete" page.
    /// </summary>
    public class SetupCompleteViewModel : WizardPageViewModelBase
    {
        private string _errorMessage;
        /// <summary>
        /// Initializes a new instance of the <see cref="SetupCompleteViewModel"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="setupWizardData"> Setup wizard data</param>
        public SetupCompleteViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
        {
             SetupWizardData = setupWizardData;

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

                default:
                    throw new System.IO.InvalidDataException(@"Invalid Port Number");
            }
        }

        /// <summary>
        /// Gets the setup wizard data.
        /// </summary>
        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// Gets the programming data.
        /// </summary>
        public SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// Gets or sets the error message text.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                if (_errorMessage == value) return;
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        /// <summary>
        /// Returns if the page is valid or not.
        /// </summary>
        /// <returns>True if the page is valid otherwise false.</returns>
        public override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Gets the image source for the sensor type configured.
        /// </summary>
        public string SensorImageSource
        {
            get
            {
                // The enum's default value picks the down-looking picture and every other value
                // picks the in-pipe one, the same rule the number of samples page uses.
                if (SetupWizardData.MeasurementMethod == default(SensorHeightMeasurementMethodType))
                {
                    return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/US9000DownCALgood.bmp";
                }

                return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/US9000InpipeCALgood.bmp";
            }
        }

        /// <summary>
        /// Commits the wizard. The edited copy is written back over the source programming data,
        /// the reverse of the copy made when the wizard opened.
        /// </summary>
        public override void OnFinish()
        {
            try
            {
                // Argument order matters: the wizard copy is the source and the original settings
                // are the target.
                SetupWizardData.CopyProgrammingData(SetupWizardData.WizardProgrammingData, SetupWizardData.SourceProgrammingData);
                // Reached only if the copy succeeded. On failure the window stays open and the
                // error is shown.
                Owner.DoCloseWindow();
            }
            catch (Exception ex)
            {
                AppLogger.Log(string.Format("SetupCompleteViewModel.IsValid exception: {0}", ex), Category.Exception, Priority.High);
                // AppException messages are shown as they are; any other exception gets the
                // generic resource text.
                if (ex is AppException)
                {
                    ErrorMessage = ex.Message;

                }
                else
                {
                    ErrorMessage = Resources.FS950_Dialogs_SetupWizardDialogs_US900XSetupWizardDialog_SetupCompleteViewModel_Error_NoSave;

                }
            }
        }
    }
}
