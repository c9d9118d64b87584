/*
 * Presents a primary device's level-to-area table for editing and keeps it in step with
 * FlowSettings. The constructor builds one LevelAreaTableRecord per table row. Levels are spread
 * evenly from zero to MaxLevel, and area and multiplier are read from FlowSettings.TableData; the
 * view model then listens to each record. Edits to a record's area or multiplier are written
 * straight back into TableData, and area edits re-check that areas rise row by row. The clear,
 * interpolate and load-from-file commands change records through that same path, and a level unit
 * change picks the matching area unit for every row.
 */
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
using Garlavia.Melmedor.FL900.ExtensionMethods;
using Garlavia.Melmedor.FL900.Programming;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.Exceptions;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Services;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices
{
    /// <summary>
    /// Rows are addressed two ways: each record carries a one-based RowIndex, while the list,
    /// FlowSettings.TableData and the SelectedCellsInfo range use zero-based positions, so row k
    /// sits at position k - 1.
    /// </summary>
    public class AvLevelAreaViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo, ISelectedCellsOperations
    {
        private readonly ICommonDialogService _commonDlg;

        /// <summary>
        /// Area unit shown in the table; AreaUnitsChanged sets it from the level unit.
        /// </summary>
        private MeasurementUnitType _areaDisplayUnits;
        private string _areaUnitText;

        /// <summary>
        /// Highest level in the table; the last row's level equals it, and FlowSettings.MaxLevel
        /// holds the same value as a float.
        /// </summary>
        private double _maxHeightValue;
        /// <summary>
        /// One record per table row, in row order, so list position i holds the record whose
        /// RowIndex is i + 1.
        /// </summary>
        private List<LevelAreaTableRecord> _tableRecList;

        #region Constructor

        public AvLevelAreaViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            _commonDlg = ServiceLocator.Current.GetInstance<ICommonDialogService>();

            // Construction fails on an empty table, since both the level step and the record list
            // come from the row count.
            if (FlowSettings.TableRowCount == 0)
            {
                throw new ArgumentException(Resources.FL900_ViewModels_PrimaryDevices_LevelArea_Exception_NoTableData);
            }
           
            _maxHeightValue = FlowSettings.MaxLevel;


            // Level step between rows; with MaxLevel 10 and 11 rows it is 1, giving levels 0, 1,
            // ... 10.
            double percentage = _maxHeightValue / (FlowSettings.TableRowCount - 1);
            AreaBaseUnit = MeasurementUnitType.SquareFeet;
            // This runs before the record list exists, so AreaUnitsChanged only sets the display
            // unit and its text. An unsupported level unit throws here and aborts construction.
            LevelUnitsChanged(LevelUserUnit);
            _tableRecList = new List<LevelAreaTableRecord>((int)FlowSettings.TableRowCount);
            int i = 0;
            while (i < FlowSettings.TableRowCount)
            {
                // RowIndex takes the pre-incremented counter, so it is one-based, while i - 1
                // indexes TableData and scales the level.
                var rec = new LevelAreaTableRecord
                {
                    RowIndex = ++i,
                    Level = (i - 1) * (float)percentage,
                    Area = FlowSettings.TableData[i - 1].Column1Value,
                    Multiplier = FlowSettings.TableData[i - 1].Column2Value,
                };
                _tableRecList.Add(rec);
                // Subscribing after the initializer means the starting values are not written back
                // to FlowSettings or checked for ascending order.
                rec.PropertyChanged += rec_PropertyChanged;
            }
            // TableList wraps this same list, so record changes show in the bound view without
            // copying.
            TableList = new ListCollectionView(_tableRecList);
        }

        protected override void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Detaches from each record the constructor subscribed to; the loop bound
                    // relies on the list still holding TableRowCount entries.
                    int i = 0;
                    while (i < FlowSettings.TableRowCount)
                    {
                        _tableRecList[i++].PropertyChanged -= rec_PropertyChanged;
                    }
                }
            }
            base.Dispose(disposing);
        }

        #endregion //Constructor
        
        #region Public Properties

        public MeasurementUnitType AreaDisplayUnit
        {
            get
            {
                return _areaDisplayUnits;
            }
            set
            {
                _areaDisplayUnits = value;
                OnPropertyChanged("AreaDisplayUnit");
            }
        }

        #region AreaBaseUnit Property

        /// <summary>
        /// Fixed to square feet in the constructor; OnLoadTable converts loaded areas into this
        /// unit.
        /// </summary>
        public MeasurementUnitType AreaBaseUnit
        { get; private set; }

        #endregion // AreaBaseUnitProperty

        #region AreaUnitText Property
        public string AreaUnitText
        {
            get
            {
                return _areaUnitText;
            }
            private set
            {
                _areaUnitText = value;
                OnPropertyChanged("AreaUnitText");
            }
        }
        #endregion // AreaUnitText
        #region MaxLength Property
 
        public double MaxHeightValue
        {
            get
            {
                return _maxHeightValue;
            }
            set
            {
                _maxHeightValue = value;
                // Stored as a float in FlowSettings, so the setting can hold a rounded value while
                // the field keeps the double.
                FlowSettings.MaxLevel = Convert.ToSingle(_maxHeightValue);
                // Recomputes every row's level so that the last row lands on the new maximum.
                OnMaxLenChanged();
                OnPropertyChanged("MaxHeightValue");
            }
        }
        #endregion  // MaxLength
        #region TableList

        public ICollectionView TableList
        { get; set; }
        #endregion TableList

        #region IDataErrorInfo Implementation

        public string Error
        {
            get { return null; }
        }

        /// <summary>
        /// Only MaxHeightValue is validated, by returning the error text FlowSettings reports for
        /// MaxLevel; every other column reports no error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "MaxHeightValue":
                        return FlowSettings["MaxLevel"];
                }

                return null;
            }
        }

        #endregion // IDataErrorInfo Implementation

        #region ClearCommand

        private ICommand _clearCommand;
        public ICommand ClearCommand
        {
            get { return _clearCommand ?? (_clearCommand = new DelegateCommand<SelectedCellsInfo>(OnClear)); }
        }
        /// <summary>
        /// Resets one column over the selected rows: level and area go to zero, and multiplier goes
        /// to one. info.min and info.max are zero-based and inclusive, and are compared against
        /// RowIndex - 1.
        /// </summary>
        public void OnClear(SelectedCellsInfo info)
        {
            foreach (LevelAreaTableRecord rec in _tableRecList.Where(record => (record.RowIndex - 1 >= info.min) && (record.RowIndex - 1 <= info.max)))
            {
                // Area and multiplier changes flow through rec_PropertyChanged into TableData;
                // level changes are not written back there.
                switch (info.columnIndex)
                {
                    case 1: rec.Level = 0.0;
                        break;
                    case 2: rec.Area = 0.0;
                        break;
                    case 3: rec.Multiplier = 1.0;
                        break;
                    // An unknown column throws on the first selected row, before any row is
                    // changed; an empty selection never reaches this switch.
                    default:
                        throw new Exception("AvLevelAreaViewModel - Clear - Invalid Column");
                }
            }
        }
        #endregion
        #region InterpolateTable

        private ICommand _interpolateCommand;
        public ICommand InterpolateCommand
        {
            get { return _interpolateCommand ?? (_interpolateCommand = new DelegateCommand<SelectedCellsInfo>(OnInterpolate)); }
        }

        /// <summary>
        /// Fills the rows strictly between the two selected ends with evenly spaced values on a
        /// straight line between the end values, and leaves the ends unchanged. For min 2 and max 5
        /// with areas 10 and 40, Delta is 30 and the step is 10, so the rows at positions 3 and 4
        /// get 20 and 30.
        /// </summary>
        public void OnInterpolate(SelectedCellsInfo info)
        {
            
            // Number of steps between the two ends, not the number of rows.
            int delta = info.max - info.min;
            if (delta - 1 < 1) { return; }    //need at least one row between the selected ends to do the interpolation
            double Delta;
            double dataBegin;
            // The end values are read first, so an unknown column throws before any row is
            // touched.
            switch (info.columnIndex)
            {
                case 1: Delta = _tableRecList[info.max].Level - _tableRecList[info.min].Level;
                    dataBegin = _tableRecList[info.min].Level;
                    break;
                case 2: Delta = _tableRecList[info.max].Area - _tableRecList[info.min].Area;
                    dataBegin = _tableRecList[info.min].Area;
                    break;
                case 3: Delta = _tableRecList[info.max].Multiplier - _tableRecList[info.min].Multiplier;
                    dataBegin = _tableRecList[info.min].Multiplier;
                    break;
                default:
                    throw new Exception("AvLevelAreaViewModel - Interpolate - Invalid Column");
            }

            double deltaIncrement = Delta / (delta);
            
            // Records are visited in list order, so each assignment lands one step past the
            // previous row.
            foreach (LevelAreaTableRecord rec in _tableRecList.Where(record => ((record.RowIndex - 1 > info.min) && (record.RowIndex - 1 < info.max))))
            {
                switch (info.columnIndex)
                {
                    case 1: rec.Level = dataBegin + deltaIncrement;
                        break;
                    case 2: rec.Area = dataBegin + deltaIncrement;
                        break;
                    case 3: rec.Multiplier = dataBegin + deltaIncrement;
                        break;
                    default:
                        throw new Exception("AvLevelAreaViewModel - Interpolate - Invalid Column");
                }
                // Carries the running value forward to the next interior row.
                dataBegin = dataBegin + deltaIncrement;
            }
        }
        #endregion InterpolateTable

        #region LoadTable

        private DelegateCommand _loadFileCommand;
        public ICommand LoadCommand
        {
            get { return _loadFileCommand ?? (_loadFileCommand = new DelegateCommand(OnLoadTable)); }
        }

        /// <summary>
        /// Asks for a .tbl file, loads it, takes its maximum height as the table's, and resamples
        /// area and multiplier at each row's level. Cancelling the dialog changes nothing. A file
        /// that fails to load, or an AppException, shows the file-open failure message; any other
        /// exception is rethrown.
        /// </summary>
        public void OnLoadTable()
        {
            FloLoggerOddShapeTable table = new FloLoggerOddShapeTable();
            // en-US formatting is used for the dialog filter and the message text.
            CultureInfo ci = CultureInfo.GetCultureInfo("en-US");
            string fileName = string.Empty;
            // Filter string in the open-file dialog's description|pattern form, limited to *.tbl
            // files.
            string fileStr =
                 string.Format(ci,
                               "{0}|*.tbl", 
                                Resources.FL900_ViewModels_PrimaryDevices_AvLevelArea_FloLoggerTables);

            try
            {
                if (!_commonDlg.ShowOpenFileDialog(Application.Current.MainWindow,
                    Resources.FL900_ViewModels_PrimaryDevices_AvLevelArea_LoadTable,
                    fileStr, 1, ref fileName))
                {
                    return;
                }

                if (!table.LoadFromFile(fileName))
                {
                    //show a message that the file can't be opened
                    _commonDlg.ShowMessageBox(Application.Current.MainWindow,
                                              string.Format(
                                                  ci, "{0}{1}{2}", Resources.FL900_ViewModels_PrimaryDevices_AvLevelArea_FileOpenFail,
                                                  Environment.NewLine, fileName), Resources.FSDataDesktop_App_AppName);
                    return;
                }
                // Setting the property also updates FlowSettings.MaxLevel and spreads the row
                // levels up to the file's height.
                MaxHeightValue = table.MaxHeight;

                // Levels must match the new maximum before sampling, because each row is looked up
                // in the file table by its level.
                OnMaxLenChanged();
                foreach (LevelAreaTableRecord rec in _tableRecList)
                {
                    double area;
                    double multiplier;
                    // The file table supplies area and multiplier interpolated at this row's
                    // level.
                    table.GetInterpolatedData(rec.Level, out area, out multiplier);
                    // Areas arrive in square meters and are stored in AreaBaseUnit. The assignment
                    // raises PropertyChanged, so it reaches TableData and the ascending check.
                    rec.Area = DataConverter.Convert(area, MeasurementUnitType.SquareMeters, AreaBaseUnit);
                    rec.Multiplier = multiplier;
                }
            }
            catch (Exception e)
            {
                // Only AppException is treated as a load failure; anything else propagates with
                // its stack trace kept by the bare throw.
                if(e is AppException)
                {
                    _commonDlg.ShowMessageBox(Application.Current.MainWindow,
                                              string.Format(
                                                  ci, "{0}{1}{2}", Resources.FL900_ViewModels_PrimaryDevices_AvLevelArea_FileOpenFail,
                                                  Environment.NewLine, fileName), Resources.FSDataDesktop_App_AppName);
                }
                else
                {
                    throw;
                }
            }
        }

        #endregion// LoadTable

        #endregion Public Properties

        #region Private Methods

        /// <summary>
        /// Writes an edited area or multiplier back into FlowSettings.TableData at the record's
        /// zero-based row. For area, it also refreshes the ascending-order flags. A row is flagged
        /// when its area is below the row before it, so an area edit checks the edited row against
        /// its predecessor and its successor against it. With areas 5, 3, 4, setting the middle row
        /// to 3 flags that row and clears the third row's flag.
        /// </summary>
        private void rec_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LevelAreaTableRecord rec = sender as LevelAreaTableRecord;
            if (rec == null)
            {
                return;
            }

            // Level changes and any other property names are not copied to TableData here.
            if (e.PropertyName == "Multiplier")
            {
                FlowSettings.TableData[rec.RowIndex - 1].Column2Value = (float)rec.Multiplier;
            }
            else if( e.PropertyName == "Area")
            {
                FlowSettings.TableData[rec.RowIndex - 1].Column1Value = (float)rec.Area;

                // Skipped for the first row, which has no predecessor.
                if ((rec.RowIndex - 2) >= 0 )
                {
                    if(FlowSettings.TableData[rec.RowIndex - 2].Column1Value > rec.Area)
                    {
                        rec.AreaError = true;
                        rec.AreaErrorString = Resources.FL900_ViewModels_PrimaryDevices_UserMessage_AreaAscend;
                    }
                    else
                    {
                        rec.AreaError = false;
                        rec.AreaErrorString = string.Empty;
                    }
                }
                // Skipped for the last row. _tableRecList[rec.RowIndex] is the next row because
                // list positions are zero-based.
                if ((rec.RowIndex - 1) < (FlowSettings.TableRowCount - 1))
                {
                    if (FlowSettings.TableData[rec.RowIndex].Column1Value < rec.Area)
                    {
                        _tableRecList[rec.RowIndex].AreaError = true;
                        _tableRecList[rec.RowIndex].AreaErrorString = Resources.FL900_ViewModels_PrimaryDevices_UserMessage_AreaAscend;
                    }
                    else
                    {
                        _tableRecList[rec.RowIndex].AreaError = false;
                        _tableRecList[rec.RowIndex].AreaErrorString = string.Empty;
                    }
                }
            }
        }
        /// <summary>
        /// updates the level that's shown in level column of the table.
        /// </summary>
   
        private void OnMaxLenChanged()
        {
            // A non-positive maximum leaves levels unchanged; the list is null only before the
            // constructor fills it.
            if (MaxHeightValue <= 0.0) { return; }
            if (_tableRecList == null) { return; }
            double increment = MaxHeightValue / (FlowSettings.TableRowCount - 1);
            int ndx = 0;
            while (ndx < FlowSettings.TableRowCount)
            {
                // ndx++ runs after the multiply, so row n gets increment * n; with a maximum of 6
                // and 4 rows, the levels are 0, 2, 4, 6.
                _tableRecList[ndx].Level = (increment * ndx++);
            }
        }

        /// <summary>
        /// Maps the level unit to its area unit: meters to square meters, feet to square feet,
        /// centimeters and millimeters to square centimeters, inches to square inches. Any other
        /// unit throws ArgumentException.
        /// </summary>
        private void LevelUnitsChanged(MeasurementUnitType unit)
        {
            // Raised first so that bindings on MaxHeightValue re-read it when the level unit
            // changes.
            OnPropertyChanged("MaxHeightValue");

            switch (unit)
            {
                case MeasurementUnitType.Meters:
                    AreaUnitsChanged(MeasurementUnitType.SquareMeters);
                    break;
                case MeasurementUnitType.Feet:
                    AreaUnitsChanged(MeasurementUnitType.SquareFeet);
                    break;
                case MeasurementUnitType.Centimeters:
                case MeasurementUnitType.Millimeters:
                    AreaUnitsChanged(MeasurementUnitType.SquareCentimeters);
                    break;
                case MeasurementUnitType.Inches:
                    AreaUnitsChanged(MeasurementUnitType.SquareInches);
                    break;
                default:
                    throw new ArgumentException(Resources.FL900_ViewModels_PrimaryDevices_LevelArea_Exception_InvalidLevelUnit);
            }
        }

        /// <summary>
        /// Applies an area unit to the header text and to every record's DisplayUnits; during
        /// construction the list is still null and only the header is set.
        /// </summary>
        private void AreaUnitsChanged(MeasurementUnitType unit)
        {
            AreaDisplayUnit = unit;
            AreaUnitText = unit.GetShortName();
            if (_tableRecList != null)
            {
                _tableRecList.ForEach(rec => { rec.DisplayUnits = unit; });
            }
        }

        /// <summary>
        /// Intercepts LevelUserUnit notifications to re-derive the area units; every other name
        /// passes straight to the base class.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "LevelUserUnit")
            {
                base.OnPropertyChanged("LevelUserUnit");
                LevelUnitsChanged(LevelUserUnit);
                // A null property name tells WPF bindings that every property of the record
                // changed, so each row redraws in the new units.
                _tableRecList.ForEach(rec => rec.OnPropertyChanged(null));
            }
            else
            {
                base.OnPropertyChanged(propertyName);
            }
        }

        #endregion // Private Methods
    }
}
