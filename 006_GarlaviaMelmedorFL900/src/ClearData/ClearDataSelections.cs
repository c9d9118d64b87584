/*
 * Five independent yes/no choices of which logs to clear, passed to IClearDataHandler.Start. Every
 * property is an auto-property defaulting to false, so a new instance selects nothing until the
 * caller sets flags.
 */
namespace Garlavia.Melmedor.FL900.ClearData
{
    public class ClearDataSelections
    {
        #region Public Properties

        public bool DataLog
        {
            get;
            set;
        }

        public bool EventLog
        {
            get;
            set;
        }

        public bool FileLog
        {
            get;
            set;
        }

        public bool AlarmLog
        {
            get;
            set;
        }

        public bool SampleLog
        {
            get;
            set;
        }

        #endregion
    }
}
