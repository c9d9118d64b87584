using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Garlavia.Melmedor.FL900.Comparables;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.PrimaryDevice;
using Microsoft.Practices.Prism.Logging;
using Modbus.Garlavia.NBL;

namespace Garlavia.Melmedor.FL900.Dialogs.SetupWizardDialogs.US900XSetupWizardDialog
{
    /// <summary>
    /// View model that provides data, State Management, and UI logic for the setup wizard "SensorType" page.
    /// </summary>
    public class SensorTypeViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Resolves this page's port from the shared wizard data. Only ports 1 to 4 exist; any
        /// other number throws InvalidDataException while the wizard pages are being built.
        /// </summary>
        public SensorTypeViewModel(SetupWizardViewModelBase owner, IWizardData setupWizardData) : base(owner)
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

            // Only these two sensor types are offered.
            USSensorTypeList = new List<US9000SensorTypeComparable>
                {
                    new US9000SensorTypeComparable(US9000SensorType.DownLooking),
                    new US9000SensorTypeComparable(US9000SensorType.InPipe),
                };
        }

        /// <summary>
        /// Gets the setup wizard data.
        /// </summary>
        private IWizardData SetupWizardData { get; set; }

        /// <summary>
        /// Gets the programming data.
        /// </summary>
        private SensorPortManager PortInfo { get; set; }

        /// <summary>
        /// Gets the sensor type list.
        /// </summary>
        public List<US9000SensorTypeComparable> USSensorTypeList { get; private set; }

        /// <summary>
        /// Gets or sets the selected SensorType.
        /// </summary>
        public US9000SensorTypeComparable SelectedSensorType
        {
            get
            {
                // Reads straight from the wizard copy of the port settings. A stored type that is
                // not in the list yields null.
                return USSensorTypeList.Where(x => x.SensorType == PortInfo.US9000Settings.Sensor).FirstOrDefault();
            }

            set
            {
                // Writes to the wizard copy only. The picture depends on Sensor, so its change is
                // raised here.
                PortInfo.US9000Settings.Sensor = value.SensorType;
                OnPropertyChanged("SensorImageSource");
            }
        }

        /// <summary>
        /// Gets the image source for the selected sensor type.
        /// </summary>
        public string SensorImageSource
        {
            get
            {
                // Any type other than DownLooking shows the in-pipe picture.
                if (PortInfo.US9000Settings.Sensor != US9000SensorType.DownLooking)
                {
                    return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/US9000In-pipe.bmp";
                }

                return "pack://application:,,,/Garlavia.Melmedor.Styles;component/Resources/US9000downlooking.bmp";
            }
        }

        /// <summary>
        /// Validate the page.
        /// </summary>
        /// <returns>A true value indicates the current page is valid and false value indicates the page is invalid.</returns>
        public override bool IsValid()
        {
            // Always passes. Its job is to hand the chosen sensor type to later pages through the
            // shared wizard data.
            SetupWizardData.MeasurementMethod = SelectedSensorType.SensorType == US9000SensorType.DownLooking
                ? SensorHeightMeasurementMethodType.DirectMeasurement
                : SensorHeightMeasurementMethodType.IndirectMeasurement;
            return true;
        }
    }
}
