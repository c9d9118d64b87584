using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.Infrastructure.Units
{
    /// <summary>
    /// Each measurement unit type has exactly one shared instance, created in the static
    /// constructor. Lookups by key or by type return that same object.
    /// </summary>
    public class Unit : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public static List<Unit> AllUnits { get; private set; }

        public static Dictionary<string, Unit> UnitsByKey { get; set; }

        public static Dictionary<MeasurementUnitType, Unit> UnitsByType { get; set; }

        public string FullName
        {
            get
            {
                return MeasurementUnitType.GetFullName();
            }
        }

        public string Key { get; private set; }

        public MeasurementUnitType MeasurementUnitType { get; private set; }

        public Unit()
            : base()
        {
            // The display name follows the current UI culture, so bindings to FullName are told to
            // re-read it whenever the language changes.
            CultureManager.UICultureChanged += (sender, args) =>
            {
                OnPropertyChanged("FullName");
            };
        }

        static Unit()
        {
            // AllUnits must exist before the dictionaries are built from it.
            BuildAllUnits();
            BuildUnitsDictionary();
        }

        private static void BuildAllUnits()
        {
            AllUnits = new List<Unit>();
            // Other spellings of a unit share its value, so each value is taken once.
            foreach (MeasurementUnitType type in MeasurementUnitType.GetValues(typeof(MeasurementUnitType)).Cast<MeasurementUnitType>().Distinct())
            {
                AllUnits.Add(new Unit()
                {
                    MeasurementUnitType = type,
                    Key = type.ToString()
                });
            }
        }

        public static void BuildUnitsDictionary()
        {
            UnitsByKey = new Dictionary<string, Unit>();
            UnitsByType = new Dictionary<MeasurementUnitType, Unit>();
            foreach (Unit unit in AllUnits)
            {
                // Add throws on a repeated key, which would fail the type initializer.
                UnitsByKey.Add(unit.Key, unit);
                UnitsByType.Add(unit.MeasurementUnitType, unit);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
