/*
 * Holds the diagnostic record being shown and follows the shared UnitSettings. The constructor
 * resolves UnitSettings through the service locator and registers a weak PropertyChanged listener
 * on it. ReceiveWeakEvent maps the four preferred-unit property names to abstract hooks that each
 * derived view model implements. Setting SelectedDiagnosticRecord calls its own hook before
 * notifying the view. Dispose removes the listener.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FL900.SensorDiagnostics
{
    /// <summary>
    /// Base of the sensor diagnostic view models. It holds the diagnostic record shown and the
    /// user's preferred display units, and tells the derived view model when either changes.
    /// </summary>
    public abstract class SensorDiagnosticViewModelBase : ViewModelBase
    {
        private SensorDiagnosticRecord _selectedDiagnosticRecord;

        protected SensorDiagnosticViewModelBase()
        {
            // The service locator must already be configured, and it must provide UnitSettings,
            // before any derived view model is built.
            UnitSettings = ServiceLocator.Current.GetInstance<UnitSettings>();

            // The weak listener keeps the shared unit settings from holding this view model alive.
            PropertyChangedEventManager.AddListener(UnitSettings, this, string.Empty);
        }

        private UnitSettings UnitSettings { get; set; }

        public SensorDiagnosticRecord SelectedDiagnosticRecord
        {
            get { return _selectedDiagnosticRecord; }
            set
            {
                // The derived hook runs before PropertyChanged, so anything it recomputes is
                // already in place when bindings re-read the record.
                _selectedDiagnosticRecord = value;
                SelectedDiagnosticRecordChanged();
                OnPropertyChanged("SelectedDiagnosticRecord");
            }
        }

        /// <summary>
        /// This is read from UnitSettings on each access, and this class raises no PropertyChanged
        /// for it; LevelUnitChanged is where a derived class reacts.
        /// </summary>
        public MeasurementUnitType LevelUserUnit
        {
            get { return UnitSettings.PreferredDisplayUnitsForLength.MeasurementUnitType; }
        }

        public MeasurementUnitType VelocityUserUnit
        {
            get { return UnitSettings.PreferredDisplayUnitsForVelocity.MeasurementUnitType; }
        }

        public string VelocityUserUnitText
        {
            get { return VelocityUserUnit.GetShortName(); }
        }

        protected abstract void SelectedDiagnosticRecordChanged();

        protected abstract void LevelUnitChanged();

        protected abstract void VelocityUnitChanged();

        protected abstract void FlowUnitChanged();

        protected abstract void TemperatureUnitChanged();

        /// <summary>
        /// Returns true for any PropertyChanged from UnitSettings, even for names that call no
        /// hook, such as an empty name. It returns false for other senders or other argument types.
        /// </summary>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;
            if (args == null || !(sender is UnitSettings))
            {
                return false;
            }

            switch (args.PropertyName)
            {
                case "PreferredDisplayUnitsForLength":
                    LevelUnitChanged();
                    break;
                case "PreferredDisplayUnitsForVelocity":
                    VelocityUnitChanged();
                    break;
                case "PreferredDisplayUnitsForFlow":
                    FlowUnitChanged();
                    break;
                case "PreferredDisplayUnitsForTemperature":
                    TemperatureUnitChanged();
                    break;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The listener is removed with the same empty-string filter used to register it, and
            // base.Dispose runs in every case.
            if (!Disposed && disposing)
            {
                PropertyChangedEventManager.RemoveListener(UnitSettings, this, string.Empty);
            }

            base.Dispose(disposing);
        }
    }
}
