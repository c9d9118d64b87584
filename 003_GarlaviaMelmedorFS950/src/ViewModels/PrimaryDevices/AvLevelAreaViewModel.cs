using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    using Properties = Garlavia.Melmedor.Infrastructure.Properties;

    /// <summary>
    /// Implementation for Av-Level-Area Primary Device Configuration View Model.
    /// </summary>
    public class AvLevelAreaViewModel : PrimaryDeviceViewModelBase, 
        IDataErrorInfo, 
        ISelectedCellsOperations
    {
        #region Members

        /// <summary>
        /// Provides access to Common Dialogs
        /// </summary>
        private readonly ICommonDialogService _commonDlg;

        /// <summary>
        /// Holds current area unit type
        /// </summary>
        private MeasurementUnitType _areaDisplayUnits;

        /// <summary>
        /// Holds current area unit text
        /// </summary>
        private string _areaUnitText;

        /// <summary>
        /// Holds maximum height value as per current display unit.
        /// </summary>
        private double _maxHeightValue;

        /// <summary>
        /// Holds collection of Level-Area-Table Records.
        /// </summary>
        private List<LevelAreaTableRecord> _tableRecList;

        /// <summary>
        /// Backing field for Clear Command
        /// </summary>
        private DelegateCommand<SelectedCellsInfo> _clearCommand;
        
        /// <summary>
        /// Interpolate Command
        /// </summary>
        private DelegateCommand<SelectedCellsInfo> _interpolateCommand;

        /// <summary>
        /// Backing field for Load File Command
        /// </summary>
        private DelegateCommand _loadFileCommand;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor 
        /// </summary>
        public AvLevelAreaViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            // Resolve 'Common Dialogs Service'
            _commonDlg = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            // An empty stored table is rejected before any rows are built, so this view model
            // never exists without records.
            if (FlowSettings.TableRowCount == 0)
            {
                // Nothing to check.
                throw new ArgumentException(Properties.Resources.FS950_ViewModels_PrimaryDevices_LevelArea_Exception_NoTableData);
            }

            _maxHeightValue = FlowSettings.MaxLevel;
            // A stored maximum level within 0.0001 of zero falls back to 60 so the rows still get
            // distinct levels. Only the local field changes here; FlowSettings.MaxLevel keeps its
            // stored value.
            if (Math.Abs(_maxHeightValue - 0) < 0.0001)
            {
                _maxHeightValue = 60.0f;    // Default Height
            }

            //
            // The size of the area table matches the row count.
            //
            double levelIncrement = _maxHeightValue/(FlowSettings.TableRowCount - 1);

            // Setup Dependency Level Units
            AreaBaseUnit = MeasurementUnitType.FtSquared;
            // This runs before _tableRecList is allocated, so only the area unit and its text are
            // set, and the null check in AreaUnitsChanged skips the records. A level unit other
            // than the five handled ones throws ArgumentException here.
            LevelUnitsChanged(LevelUserUnit);

            // Allocate the list of rows to match the row count in the settings
            _tableRecList = new List<LevelAreaTableRecord>((int) FlowSettings.TableRowCount);

            // Create Records
            for (int index = 0; index < FlowSettings.TableRowCount; )
            {
                // RowIndex is one-based: the pre-increment makes the first record row 1, while
                // index - 1 still reads TableData[0]. Level is the zero-based position times the
                // spacing, so a height of 60 over 11 rows gives 0, 6, ..., 60. A stored multiplier
                // within 0.0001 of zero is shown as 1.
                var rec = new LevelAreaTableRecord()
                {
                    RowIndex = ++index,
                    Level = (index - 1)*(float) levelIncrement,
                    Area =
                        FlowSettings.TableData[index - 1].Column1Value,
                    Multiplier =
                        Math.Abs(FlowSettings.TableData[index - 1].Column2Value) < 0.0001
                            ? 1f
                            : FlowSettings.TableData[index - 1].Column2Value
                };
                // A record's list position is always RowIndex - 1, and the change handler and
                // interpolation index the list on that. The handler is attached only after the
                // initial values are set, so building the rows writes nothing back to TableData.
                _tableRecList.Add(rec);

                // Register for property change notification
                rec.PropertyChanged += rec_PropertyChanged;
           }

            // Create Table Collection
            TableList = new ListCollectionView(_tableRecList);
        }

        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                // Handlers are removed by walking TableRowCount entries, which relies on that
                // count still matching the list size built in the constructor.
                if (disposing)
                {
                    // Remove event subscription
                    for (int index = 0; index < FlowSettings.TableRowCount;)
                    {
                        _tableRecList[index++].PropertyChanged -= rec_PropertyChanged;
                    }
                }
            }

            // Clean up base resources.
            base.Dispose(disposing);
        }

        #region Av-Level-Area Specific Properties

        /// <summary>
        /// Display Unit for Area values
        /// </summary>
        public MeasurementUnitType AreaDisplayUnit
        {
            get { return _areaDisplayUnits; }
            set
            {
                _areaDisplayUnits = value;
                OnPropertyChanged("AreaDisplayUnit");
            }
        }

        /// <summary>
        /// Base unit for Area values as set in the backend device.
        /// </summary>
        public MeasurementUnitType AreaBaseUnit { get; private set; }

        /// <summary>
        /// Display Unit text for the Area values.
        /// </summary>
        public string AreaUnitText
        {
            get { return _areaUnitText; }
            private set
            {
                _areaUnitText = value;
                OnPropertyChanged("AreaUnitText");
            }
        }

        /// <summary>
        /// Maximum height value in maximum height setting units.
        /// </summary>
        public double MaxHeightValue
        {
            get { return _maxHeightValue; }
            set
            {
                // Any value is stored and narrowed to float for the device settings.
                // OnMaxLenChanged ignores a zero or negative height, so the level column then
                // stays as it was.
                _maxHeightValue = value;

                // Scaling func will normalize it. No need to convert here.
                FlowSettings.MaxLevel = Convert.ToSingle(_maxHeightValue);

                // Levels are rescaled from the new height before the change is announced, so
                // bindings read the updated column.
                OnMaxLenChanged();

                OnPropertyChanged("MaxHeightValue");
            }
        }
       
        /// <summary>
        /// Level-Area-Table records collection.
        /// </summary>
        public ICollectionView TableList { get; set; }

        #endregion

        #region IDataErrorInfo Implementation

        #region IDataErrorInfo Members

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        /// 
        /// <returns>
        /// An error message indicating what is wrong with this object. The default is an empty string ("").
        /// </returns>
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// 
        /// <returns>
        /// The error message for the property. The default is an empty string ("").
        /// </returns>
        /// <param name="columnName">The name of the property whose error message to get. </param>
        public string this[string columnName]
        {
            get
            {
                // Validation of the height is delegated to the settings' own error indexer under
                // its setting name, MaxLevel. A null result for any other name means no error.
                if (columnName == "MaxHeightValue")
                {
                    return FlowSettings["MaxLevel"];
                }

                // No other value to check. Ignore trivial ones.
                return null;
            }
        }

        #endregion

        #endregion

        #region ISelectedCellsOperations Implementation

        /// <summary>
        /// Clear Command 
        /// </summary>
        public ICommand ClearCommand
        {
            get
            {
                return _clearCommand ??
                       (_clearCommand = new DelegateCommand<SelectedCellsInfo>(OnClear));
            }
        }

        /// <summary>
        /// Clear Command Callback
        /// </summary>
        /// <param name="info">Selected Cells Info</param>
        public void OnClear(SelectedCellsInfo info)
        {
            IEnumerable<LevelAreaTableRecord> recList;
            
            // info.min and info.max are zero-based inclusive row positions, hence RowIndex - 1.
            // Column 1 is level, 2 is area and 3 is multiplier; any other column throws.
            recList = _tableRecList.Where(record => record.RowIndex - 1 >= info.min && 
                record.RowIndex - 1 <= info.max);

            foreach (var rec in recList)
            {
                switch (info.columnIndex)
                {
                    case 1:  // Level Column
                        rec.Level = 0;
                        break;
                    // A cleared area is written to TableData through rec_PropertyChanged, which
                    // also re-runs the ascending check on this row and the next.
                    case 2:  // Area Column
                        rec.Area = 0;
                        break;
                    case 3:  // Multiplier Column
                        // A cleared multiplier becomes 1, the same value the constructor shows for
                        // a stored zero.
                        rec.Multiplier = 1;
                        break;
                    default:
                        throw new Exception("AvLevelAreaViewModel - Clear - Invalid Column");
                }
            }
        }

        /// <summary>
        /// Interpolate Command 
        /// </summary>
        public ICommand InterpolateCommand
        {
            get
            {
                return _interpolateCommand ??
                       (_interpolateCommand = new DelegateCommand<SelectedCellsInfo>(OnInterpolate));
            }
        }

        /// <summary>
        /// Interpolate Command Callback
        /// </summary>
        /// <param name="info">Selected Cells Info</param>
        public void OnInterpolate(SelectedCellsInfo info)
        {
            double delta;
            int count;
            double value0;
            double increment;

            // count is the distance between the end rows, not the number selected: rows 2 to 6
            // give 4. A count below 2 means fewer than three rows are selected, which leaves no
            // inner row to fill.
            count = info.max - info.min;
            
            if (count - 1 < 1)
            {
                // Not enough Cells selected for interpolation.
                return;
            }

            // The end rows are read from the list by position, so both must be in range. Their
            // values are never changed; only the rows strictly between them are filled.
            switch (info.columnIndex)
            {
                case 1:  // Level Column
                    delta = _tableRecList[info.max].Level - _tableRecList[info.min].Level;
                    value0 = _tableRecList[info.min].Level;
                    break;
                case 2:  // Area Column
                    delta = _tableRecList[info.max].Area - _tableRecList[info.min].Area;
                    value0 = _tableRecList[info.min].Area;
                    break;
                case 3:  // Multiplier Column
                    delta = _tableRecList[info.max].Multiplier - _tableRecList[info.min].Multiplier;
                    value0 = _tableRecList[info.min].Multiplier;
                    break;
                default:
                    throw new Exception("AvLevelAreaViewModel - Interpolate - Invalid Column");
            }

            // Total Rows/Data points we need to interpolate across the selected rows.
            increment = delta/count;

            // All records that match the row indexes between min and max
            IEnumerable<LevelAreaTableRecord> recList;

            // Example: min 2 with area 1.0 and max 6 with area 5.0 give an increment of 1.0, so
            // rows 3, 4 and 5 become 2.0, 3.0 and 4.0. Records are visited in list order, which is
            // ascending row order, so value0 steps forward correctly.
            recList = _tableRecList.Where(record => record.RowIndex - 1 > info.min &&
                record.RowIndex - 1 < info.max);

            foreach (var rec in recList)
            {
                switch (info.columnIndex)
                {
                    case 1:  // Level Column
                        rec.Level = value0 + increment;
                        break;
                    case 2:  // Area Column
                        rec.Area = value0 + increment;
                        break;
                    case 3:  // Multiplier Column
                        rec.Multiplier = value0 + increment;
                        break;
                    default:
                        throw new Exception("AvLevelAreaViewModel - Interpolate - Invalid Column");
                }
                // Increment to next row's value
                value0 = value0 + increment;
            }
        }

        #endregion

        #region Load File Command

        /// <summary>
        /// Load Table File Command
        /// </summary>
        public ICommand LoadCommand
        {
            get
            {
                return _loadFileCommand ??
                       (_loadFileCommand = new DelegateCommand(OnLoadTable));
            }
        }

        /// <summary>
        /// Load File Command Callback
        /// </summary>
        public void OnLoadTable()
        {
            var devTable = new FloLoggerOddShapeTable();

            var enUs = CultureInfo.GetCultureInfo("en-US");
            string filePath = string.Empty;

            // Only support FloLogger Tables right now. 
            // There's no way to identify other tables currently.

            var filter = string.Format(enUs, "{0}|*.tbl", Properties.Resources.FS950_ViewModels_PrimaryDevices_AvLevelArea_FloLoggerTables);
           
            // Only AppException is reported to the user as a load failure; any other exception
            // leaves this method unchanged.
            try
            {
                // See if user Confirmed the selection in FileDialog 
                if (!_commonDlg.ShowOpenFileDialog(Application.Current.MainWindow, 
                    Properties.Resources.FS950_ViewModels_PrimaryDevices_AvLevelArea_LoadTable, 
                    filter, 
                    1, ref filePath))
                {
                    // Dialog Cancelled.
                    return;
                }

                // Inform user of loading failure
                if (!devTable.LoadFromFile(filePath))
                {
                    // The same failure text, followed by the file path on a new line, is shown
                    // whether LoadFromFile returns false or throws AppException.
                    _commonDlg.ShowMessageBox(Application.Current.MainWindow, string.Format(enUs,
                        "{0}{1}{2}", Properties.Resources.FS950_ViewModels_PrimaryDevices_AvLevelArea_FileOpenFail, Environment.NewLine, filePath),
                        Properties.Resources.FSDataDesktop_App_AppName);

                    return;
                }

                // Update max-height, 
                MaxHeightValue = devTable.MaxHeight;
                // Levels must already follow the loaded height before the loop, because each row's
                // area and multiplier are looked up at that row's level.
                OnMaxLenChanged();

                // Interpolate all rows of the table with the current max height
                foreach (var rec in _tableRecList)
                {
                    // The table returns area in square metres, which is converted to AreaBaseUnit;
                    // the multiplier is stored as returned. Each assignment fires
                    // rec_PropertyChanged, which writes the value into TableData.
                    double areaValue;
                    double multiplierValue;

                    // Interpolate level, area and multiplier values
                    devTable.GetInterpolatedData(rec.Level, out areaValue, out multiplierValue);

                    // Convert the area value from Meter squared to the base unit
                    rec.Area = DataConverter.Convert(areaValue, MeasurementUnitType.MeterSquared, AreaBaseUnit);
                    rec.Multiplier = multiplierValue;
                }
            }
            catch (Exception ex)
            {
                if (ex is AppException)
                {
                    _commonDlg.ShowMessageBox(Application.Current.MainWindow, string.Format(enUs,
                        "{0}{1}{2}", Properties.Resources.FS950_ViewModels_PrimaryDevices_AvLevelArea_FileOpenFail, Environment.NewLine, filePath),
                        Properties.Resources.FSDataDesktop_App_AppName);
                    return;
                }

                // Re-throw exception if its an uncaught non-app exception
                throw;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// 'LevelAreaTableRecord' event handlers to keep track of column changes.
        /// </summary>
        /// 
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void rec_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LevelAreaTableRecord rec;

            rec = sender as LevelAreaTableRecord;
            if (rec == null)
            {
                // Not our class. Shouldn't ever happen.
                return;
            }

            // Only Multiplier and Area are written back. Levels are not stored per row because
            // they are recomputed from MaxLevel. Values are narrowed to float on the way in.
            if (e.PropertyName == "Multiplier")
            {
                // Update Multiplier in device settings.
                FlowSettings.TableData[rec.RowIndex - 1].Column2Value =
                    Convert.ToSingle(rec.Multiplier);
            }
            else if (e.PropertyName == "Area")
            {
                // Update Area in device settings.
                FlowSettings.TableData[rec.RowIndex - 1].Column1Value =
                    Convert.ToSingle(rec.Area);

                // Update UI with Logic validation that area ascend or not.
                if (rec.RowIndex - 2 >= 0)
                {
                    // The previous row is read from TableData, which already holds its last edit.
                    // Equal neighbours pass and only a drop flags this row: a previous area of 3.0
                    // followed by 2.0 here sets the error.
                    if (FlowSettings.TableData[rec.RowIndex - 2].Column1Value > rec.Area)
                    {
                        rec.AreaError = true;
                        rec.AreaErrorString = Properties.Resources.FS950_ViewModels_PrimaryDevices_UserMessage_AreaAscend;
                    }
                    else
                    {
                        rec.AreaError = false;
                        rec.AreaErrorString = string.Empty;
                    }
                }

                // The next row's flag is updated here too, because changing this area can break
                // the order without that row being edited. _tableRecList[rec.RowIndex] is that
                // next row because positions are RowIndex - 1.
                if (rec.RowIndex - 1 < FlowSettings.TableRowCount - 1)
                {
                    // Not the last row, need to take care of the subsequent decreasing area check.
                    if (FlowSettings.TableData[rec.RowIndex].Column1Value < rec.Area)
                    {
                        _tableRecList[rec.RowIndex].AreaError = true;
                        _tableRecList[rec.RowIndex].AreaErrorString = Properties.Resources.FS950_ViewModels_PrimaryDevices_UserMessage_AreaAscend;
                    }
                    else
                    {
                        _tableRecList[rec.RowIndex].AreaError = false;
                        _tableRecList[rec.RowIndex ].AreaErrorString = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Max Length Changed Event Handler.
        /// </summary>
        /// 
        /// <remarks>
        /// Re-do scaling of the row values based on the new length
        /// </remarks>
        private void OnMaxLenChanged()
        {
            // This is skipped for a zero or negative height, and while the constructor has not yet
            // built the list. Example: a height of 60 over 11 rows gives a spacing of 6.
            if (MaxHeightValue > 0 && _tableRecList != null)
            {
                double increment;

                // Update table values 
                increment = MaxHeightValue/(FlowSettings.TableRowCount - 1);
                for (int index = 0; index < FlowSettings.TableRowCount;)
                {
                    // The post-increment yields the old index to the product, so row 0 gets 0 and
                    // the last row gets exactly the height.
                    _tableRecList[index].Level = (increment*index++);
                }
            }
        }

        /// <summary>
        /// Level unit changed callback
        /// </summary>
        /// <param name="unit">new Unit</param>
        private void LevelUnitsChanged(MeasurementUnitType unit)
        {
            // Update Max-Height
            OnPropertyChanged("MaxHeightValue");

            // Each level unit selects the area unit shown for the table; Inch and Millimeter both
            // give square millimetres. Any other unit throws ArgumentException.
            switch (unit)
            {
                case MeasurementUnitType.Feet:
                    AreaUnitsChanged(MeasurementUnitType.FtSquared);
                    break;

                case MeasurementUnitType.Meter:
                    AreaUnitsChanged(MeasurementUnitType.MeterSquared);
                    break;

                case MeasurementUnitType.Inch:
                case MeasurementUnitType.Millimeter:
                    AreaUnitsChanged(MeasurementUnitType.MillimeterSquared);
                    break;

                case MeasurementUnitType.Centimeter:
                    AreaUnitsChanged(MeasurementUnitType.CentimeterSquared);
                    break;
                default:
                    throw new ArgumentException(Properties.Resources.FS950_ViewModels_PrimaryDevices_LevelArea_Exception_InvalidLevelUnit);
            }
        }

        /// <summary>
        /// Area unit changed call-back
        /// </summary>
        /// <param name="unit">new Unit</param>
        private void AreaUnitsChanged(MeasurementUnitType unit)
        {
            AreaDisplayUnit = unit;
            AreaUnitText = unit.GetShortName();

            // This is null only while the constructor runs, before the rows exist.
            if (_tableRecList != null)
            {
                _tableRecList.ForEach(rec => rec.DisplayUnits = unit);
            }
        }

        #endregion

        #region IPrimaryDevice Overrides

        /// <summary>
        /// OnPropertyChanged virtual method tap.
        /// </summary>
        /// 
        /// <param name="propertyName">
        /// Property Name.
        /// </param>
        protected override void OnPropertyChanged(string propertyName)
        {
            // The base class is notified first so its own handling runs. The area units are then
            // updated, and each record raises a change for all its properties so its cells re-read
            // in the new units. The early return keeps the base class from being notified a second
            // time.
            if (propertyName == "LevelUserUnit")
            {
                // Invoke base-class to update max height value.
                base.OnPropertyChanged("LevelUserUnit");

                // Update unit specific dependent properties.
                LevelUnitsChanged(LevelUserUnit);

                // Update table record for the selected units
                _tableRecList.ForEach(rec => rec.OnPropertyChanged(null));
                return;
            }
           
            base.OnPropertyChanged(propertyName);
        }

        #endregion
    }
}
