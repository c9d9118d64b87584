/*
 * The preferred display units and the default log channel unit option are read from the
 * application settings once, in the constructor, and exposed as bindable properties. BeginEdit
 * snapshots the fields into a shallow copy. CancelEdit puts that snapshot back through the
 * setters, while EndUpdateWithoutUpdatingFile writes the current values into the settings store as
 * strings. Writing the settings file is left to the caller.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings;

namespace Garlavia.Melmedor.Infrastructure.Units
{
    /// <summary>
    /// The units the user prefers for display, kept in the application settings. The settings
    /// dialog opens an edit with BeginEdit and ends it with CancelEdit or
    /// EndUpdateWithoutUpdatingFile; the settings service then saves the file.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class UnitSettings : INotifyPropertyChanged
    {
        private readonly IApplicationSettings _applicationSettings;
        /// <summary>
        /// Each field holds a Unit taken from Unit.UnitsByKey or Unit.UnitsByType, and the setters
        /// replace the reference rather than change a unit.
        /// </summary>
        private Unit _length, _rain, _velocity, _flow, _volume, _temperature;
        private DefaultLogChannelUnitOptionType _defaultLogChannelUnitOptionType;
        /// <summary>
        /// Holds the snapshot taken by BeginEdit, and is null when no edit is open.
        /// </summary>
        private UnitSettings _saved;

        public event PropertyChangedEventHandler PropertyChanged;

        [ImportingConstructor]
        public UnitSettings(IApplicationSettings applicationSettings)
        {
            _applicationSettings = applicationSettings;

            _length = ReadUnit(ApplicationSettingKeys.PreferredDisplayUnitsForLength, MeasurementUnitType.Inches);
            _rain = ReadUnit(ApplicationSettingKeys.PreferredDisplayUnitsForRain, MeasurementUnitType.Inches);
            _velocity = ReadUnit(ApplicationSettingKeys.PreferredDisplayUnitsForVelocity, MeasurementUnitType.FeetPerSecond);
            _flow = ReadUnit(ApplicationSettingKeys.PreferredDisplayUnitsForFlow, MeasurementUnitType.GallonsPerMinute);
            _volume = ReadUnit(ApplicationSettingKeys.PreferredDisplayUnitsForVolume, MeasurementUnitType.Gallons);
            _temperature = ReadUnit(ApplicationSettingKeys.PreferredDisplayUnitsForTemperature, MeasurementUnitType.Celsius);

            DefaultLogChannelUnitOptionType option;
            // A missing setting, or one that is not a member name, gives ApplicationUnits.
            _defaultLogChannelUnitOptionType =
                Enum.TryParse(_applicationSettings[ApplicationSettingKeys.DefaultLogChannelUnitOption], out option)
                    ? option
                    : DefaultLogChannelUnitOptionType.ApplicationUnits;
        }

        public Unit PreferredDisplayUnitsForLength
        {
            get { return _length; }
            // This setter and those below raise PropertyChanged even when the new value equals the
            // old one.
            set { _length = value; OnPropertyChanged("PreferredDisplayUnitsForLength"); }
        }

        public Unit PreferredDisplayUnitsForRain
        {
            get { return _rain; }
            set { _rain = value; OnPropertyChanged("PreferredDisplayUnitsForRain"); }
        }

        public Unit PreferredDisplayUnitsForVelocity
        {
            get { return _velocity; }
            set { _velocity = value; OnPropertyChanged("PreferredDisplayUnitsForVelocity"); }
        }

        public Unit PreferredDisplayUnitsForFlow
        {
            get { return _flow; }
            set { _flow = value; OnPropertyChanged("PreferredDisplayUnitsForFlow"); }
        }

        public Unit PreferredDisplayUnitsForVolume
        {
            get { return _volume; }
            set { _volume = value; OnPropertyChanged("PreferredDisplayUnitsForVolume"); }
        }

        public Unit PreferredDisplayUnitsForTemperature
        {
            get { return _temperature; }
            set { _temperature = value; OnPropertyChanged("PreferredDisplayUnitsForTemperature"); }
        }

        public DefaultLogChannelUnitOptionType DefaultLogChannelUnitOptionType
        {
            get { return _defaultLogChannelUnitOptionType; }
            set { _defaultLogChannelUnitOptionType = value; OnPropertyChanged("DefaultLogChannelUnitOptionType"); }
        }

        /// <summary>
        /// Remembers the current values, so CancelEdit can put them back.
        /// </summary>
        public void BeginEdit()
        {
            // MemberwiseClone copies the field values, so the clone keeps the Unit references
            // current at this moment while later setter calls change only this object. Calling
            // BeginEdit again replaces the snapshot with the values current then.
            _saved = (UnitSettings)MemberwiseClone();
        }

        public void CancelEdit()
        {
            // With no edit open there is nothing to restore, so the call does nothing.
            if (_saved == null)
            {
                return;
            }

            // Restoring through the setters rather than the fields raises PropertyChanged, so
            // bound views show the old values again.
            PreferredDisplayUnitsForLength = _saved._length;
            PreferredDisplayUnitsForRain = _saved._rain;
            PreferredDisplayUnitsForVelocity = _saved._velocity;
            PreferredDisplayUnitsForFlow = _saved._flow;
            PreferredDisplayUnitsForVolume = _saved._volume;
            PreferredDisplayUnitsForTemperature = _saved._temperature;
            DefaultLogChannelUnitOptionType = _saved._defaultLogChannelUnitOptionType;
            _saved = null;
        }

        /// <summary>
        /// Ends the edit by putting the values into the application settings, which the caller
        /// saves to the file.
        /// </summary>
        public void EndUpdateWithoutUpdatingFile()
        {
            // Each unit is stored by its Key, which ReadUnit looks up in Unit.UnitsByKey on the
            // next start. No PropertyChanged is raised here.
            _applicationSettings[ApplicationSettingKeys.PreferredDisplayUnitsForLength] = _length.Key;
            _applicationSettings[ApplicationSettingKeys.PreferredDisplayUnitsForRain] = _rain.Key;
            _applicationSettings[ApplicationSettingKeys.PreferredDisplayUnitsForVelocity] = _velocity.Key;
            _applicationSettings[ApplicationSettingKeys.PreferredDisplayUnitsForFlow] = _flow.Key;
            _applicationSettings[ApplicationSettingKeys.PreferredDisplayUnitsForVolume] = _volume.Key;
            _applicationSettings[ApplicationSettingKeys.PreferredDisplayUnitsForTemperature] = _temperature.Key;
            // The option is stored as its member name, for example "ApplicationUnits", which the
            // constructor parses back with Enum.TryParse.
            _applicationSettings[ApplicationSettingKeys.DefaultLogChannelUnitOption] = _defaultLogChannelUnitOptionType.ToString();
            // Once the snapshot is cleared, a later CancelEdit no longer undoes these values.
            _saved = null;
        }

        private Unit ReadUnit(string key, MeasurementUnitType defaultUnit)
        {
            var stored = _applicationSettings[key];
            Unit unit;
            // A key that is absent or unknown falls back to the default. For example, a stored
            // length key that matches no Unit gives the Inches unit from UnitsByType.
            return stored != null && Unit.UnitsByKey.TryGetValue(stored, out unit) ? unit : Unit.UnitsByType[defaultUnit];
        }

        private void OnPropertyChanged(string propertyName)
        {
            // The handler is copied first, so a subscriber removed after the null check cannot
            // leave a null delegate to call.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
