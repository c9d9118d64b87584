/*
 * Holds one row of a level-to-area table for data binding, along with a Multiplier and the unit
 * the area is shown in. Level, Area and Multiplier raise notifications under their own names. The
 * area error flag and message raise one with an empty name, so views re-read everything. The
 * indexer reports the caller-set area error and also checks Multiplier itself, requiring it to be
 * above zero.
 */
using System.ComponentModel;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.PrimaryDevices
{
    public class LevelAreaTableRecord : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Class Locals

        /// <summary>
        /// Starting value for DisplayUnits on each new record.
        /// </summary>
        private const MeasurementUnitType BaseUnitArea = MeasurementUnitType.SquareMeters;

        private double _level;
        private double _area;
        
        private double _multiplier;    
        private bool _areaError;
        private string _areaErrorString;
        
        private MeasurementUnitType _displayUnits;
        #endregion

        public LevelAreaTableRecord()
        {
            DisplayUnits = BaseUnitArea;
            Level = 0.0;
            Area = 0.0;
            // Multiplier starts at 0, so the indexer reports a Multiplier error on a fresh record
            // until a positive value is set.
            Multiplier = 0.0;
            RowIndex = 0;
            AreaError = false;
            AreaErrorString = string.Empty;
        }

        #region Class Members

        /// <summary>
        /// Feeds only the Error text; changing it raises no notification.
        /// </summary>
        public int RowIndex { get; set; }

        public bool AreaError
        {
            get { return _areaError; }
            set 
            {
                _areaError = value;
                // An empty property name signals that all properties changed, so bindings re-read
                // the Area error from the indexer.
                OnPropertyChanged("");
            }
        }

        public string AreaErrorString
        {
            get { return _areaErrorString; }
            set 
            {
                _areaErrorString = value;
                OnPropertyChanged("");
            }
        }

        public double Area
        {
            get { return _area; }
            set
            { 
                _area = value;
                OnPropertyChanged("Area");
            }
        }

        public double Level
        {
            get { return _level; }
            set 
            { 
                _level = value;
                OnPropertyChanged("Level");
            }
        }

        public double Multiplier
        {
            get { return _multiplier; }
            set
            {
                _multiplier = value;
                OnPropertyChanged("Multiplier");
            }
        }

        public MeasurementUnitType DisplayUnits
        {
            get { return _displayUnits; }
            // Unlike the other setters, this raises no PropertyChanged event, and nothing here
            // converts Area when the unit changes.
            set { _displayUnits = value; }
        }

        #endregion

        #region Interface Overrides

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }

        #endregion

        #region IDataErrorInfo Members

        public string Error
        {
            get
            {
                // Example: AreaError true and RowIndex 2 give "Error in Row 2."; a bad Multiplier
                // does not change this text.
                return AreaError ? string.Format("Error in Row {0}.", RowIndex.ToString()) : "";    
            }
        }

        public string this[string columnName]
        {
            get
            {
                if (columnName == "Area")
                {
                    if (AreaError)
                    {
                        return AreaErrorString;
                    }
                }
                else if (columnName == "Multiplier")
                {
                    // Checked on each query rather than stored. Zero or any negative value, such
                    // as -1.5, returns the resource message, while 0.5 returns null. NaN also
                    // passes, because NaN <= 0 is false.
                    if (Multiplier <= 0)
                    {
                        return Resources.Infrastructure_PrimaryDevices_LevelAreaTableRecord_Multiplier_Msg;                    
                    }
                }

                // Any other column, or an Area or Multiplier that passes its check, reports no
                // error.
                return null;
            }
        }

        #endregion
    }
}
