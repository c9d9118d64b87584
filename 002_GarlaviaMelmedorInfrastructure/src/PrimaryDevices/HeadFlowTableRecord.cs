/*
 * Holds one row of a level-to-flow table for data binding. Level and Flow raise change
 * notifications under their own names. The error flag and message raise one with an empty name, so
 * bound views re-read every property, including the per-column error the indexer reports. Callers
 * set FlowError and FlowErrorString; the record only reports them and never checks Flow itself.
 */
using System.ComponentModel;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.PrimaryDevices
{
    public class HeadFlowTableRecord : INotifyPropertyChanged, IDataErrorInfo
    {
        double _level;
        double _flow;
        bool _flowError;
        string _flowErrorString;

        public HeadFlowTableRecord()
        {
            // These setters call OnPropertyChanged, but no handler can be attached during
            // construction, so the null check skips every event here.
            Level = 0.0;
            Flow = 0.0;
            RowIndex = 0;
            FlowError = false;
            FlowErrorString = string.Empty;        
        }
        

        #region Properties
        /// <summary>
        /// Used only to build the Error text; as a plain auto-property, changing it raises no
        /// notification.
        /// </summary>
        public int RowIndex { get; set; }

        public bool FlowError
        {
            get { return _flowError; }
            set
            {
                _flowError = value;
                // An empty property name tells listeners that all properties changed, so the Flow
                // error returned by the indexer is queried again.
                OnPropertyChanged("");
            }
        }

        public string FlowErrorString
        {
            get { return _flowErrorString; }
            set
            {
                _flowErrorString = value;
                OnPropertyChanged("");
            }
        }

        public double Flow
        {
            get { return _flow; }
            set
            {
                _flow = value;
                OnPropertyChanged("Flow");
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
                // Example: with FlowError true and RowIndex 4, this returns the resource text
                // followed by " 4."; with FlowError false it returns an empty string.
                return FlowError ? string.Format(Resources.Infrastructure_PrimaryDevices_HeadFlowTableRecord_ErrorRowIndicator_Error + " {0}.", RowIndex.ToString()) : "";
            }
        }

        public string this[string columnName]
        {
            get
            {
                string result = null;

                // Only the Flow column can carry an error; any other name, or Flow while FlowError
                // is false, returns null, which IDataErrorInfo treats as no error.
                if (columnName == "Flow")
                {
                    if (FlowError)
                    {
                        result = FlowErrorString;
                    }
                }

                return result;
            }
        }
        #endregion
    }
}
