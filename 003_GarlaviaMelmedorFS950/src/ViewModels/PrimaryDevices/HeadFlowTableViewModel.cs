/*
 * Edits a level-to-flow table by building one record per row of FlowSettings.TableData. Each
 * record gets an evenly spaced level from 0 up to the maximum level, plus its stored flow. Flow
 * edits on a record pass through rec_PropertyChanged into TableData and flag rows whose flow is
 * below the row above. Changing MaxHeightValue rewrites MaxLevel and respaces all levels, and the
 * clear and interpolate commands act on a selected range of the flow column. Handlers attached in
 * the constructor are removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Garlavia.Melmedor.FS950.Programming;
using Garlavia.Melmedor.Infrastructure.Events;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices
{
    public class HeadFlowTableViewModel : PrimaryDeviceViewModelBase, IDataErrorInfo, ISelectedCellsOperations
    {
        #region local variables

        /// <summary>
        /// Compared with SelectedCellsInfo.columnIndex; only this column is cleared or
        /// interpolated.
        /// </summary>
        public const uint FLOWCOLUMN = 2;    // index base is 1

        private string _flowHeading;
        private string _levelHeading;
        private double _maxHeightValue;
        private List<HeadFlowTableRecord> _tableRecList;
        #endregion


        /// <summary>
        /// Constructor for HeadFlowTableViewModel
        /// </summary>
        /// <param name="programmingData"></param>
        /// <param name="portNumber"></param>
        public HeadFlowTableViewModel(IProgrammingData programmingData, int portNumber)
            : base(programmingData, portNumber)
        {
            // An empty table is rejected before any record is built.
            if (FlowSettings.TableRowCount == 0)
            {
                throw new ArgumentException(Resources.FS950_ViewModels_PrimaryDevices_HeadFlow_Exception_NoTableData);
            }

            _tableRecList = new List<HeadFlowTableRecord>((int)FlowSettings.TableRowCount);

            _maxHeightValue = FlowSettings.MaxLevel;

            //  max length can't be 0 so set it to some value
            if (Math.Abs(_maxHeightValue - 0.0) < 0.0001)
            {
                // A stored maximum within 0.0001 of zero becomes 60 here only;
                // FlowSettings.MaxLevel is not written until MaxHeightValue is set.
                _maxHeightValue = 60;
            }

            // Level step between rows; for example, a maximum of 60 over 7 rows gives 10, so
            // levels run 0, 10, ..., 60.
            var delta = _maxHeightValue / (FlowSettings.TableRowCount - 1);

            for (int i = 0; i < FlowSettings.TableRowCount;)
            {
                // RowIndex = ++i runs first, so RowIndex is 1-based while Level and the TableData
                // lookup use i - 1.
                var rec = new HeadFlowTableRecord
                {
                    RowIndex = ++i, // index base 1
                    Level = (i - 1) * (float)delta,
                    Flow = FlowSettings.TableData[i - 1].Column1Value
                };

                _tableRecList.Add(rec);

                // Subscribing after the initializer means building a record does not write back to
                // TableData.
                rec.PropertyChanged += rec_PropertyChanged;
            }

            //  create the list view
            this.TableList = new ListCollectionView(_tableRecList);            
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches one handler per table row, only on the first explicit dispose; base.Dispose
            // runs in every case.
            if (!Disposed)
            {
                if (disposing)
                {
                    for (int i = 0; i < FlowSettings.TableRowCount;)
                    {
                        _tableRecList[i++].PropertyChanged -= rec_PropertyChanged;
                    }
                }
            }
            
            base.Dispose(disposing);
        }
        #region public properties
        public string LevelHeading
        {
            get { return _levelHeading; }
            set
            {
                _levelHeading = value;
                OnPropertyChanged("LevelHeading");
            }
        }

        public string FlowHeading
        {
            get { return _flowHeading; }
            private set
            {
                _flowHeading = value;
                OnPropertyChanged("FlowHeading");
            }
        }

        public double MaxHeightValue
        {
            get
            {
                return _maxHeightValue;
            }

            set
            {
                _maxHeightValue = value;
                FlowSettings.MaxLevel = Convert.ToSingle(_maxHeightValue);
                // Levels are recomputed only after MaxLevel holds the new value; a value of 0 or
                // less still reaches MaxLevel but leaves the levels unchanged.
                OnMaxLenChanged();
                OnPropertyChanged("MaxHeightValue");
            }
        }

        public ICollectionView TableList { get; set; }

        #endregion

        #region private methods
        private void rec_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Flow edits are handled, and a sender that is not a HeadFlowTableRecord is
            // ignored.
            var rec = sender as HeadFlowTableRecord;

            switch (e.PropertyName)
            {
                case "Flow":
                    {
                        if (rec == null) return;
                        FlowSettings.TableData[rec.RowIndex - 1].Column1Value = (float)rec.Flow;

                        // Flows must not decrease down the table: this row is flagged when the row
                        // above holds more, for example 5 above and 3 here.
                        if (rec.RowIndex - 2 >= 0) // if first row, no more prev rows to check
                        {
                            if (FlowSettings.TableData[rec.RowIndex - 2].Column1Value > rec.Flow)
                            {
                                rec.FlowError = true;
                                rec.FlowErrorString = Resources.FS950_ViewModels_PrimaryDevices_FlowAscend;
                            }
                            else
                            {
                                rec.FlowError = false;
                                rec.FlowErrorString = String.Empty;
                            }
                        }
                        // The next row, _tableRecList[RowIndex] in 0-based terms, is flagged when
                        // its flow is below this one's, so the flag lands on the lower row of a
                        // descending pair.
                        if (rec.RowIndex - 1 < FlowSettings.TableRowCount - 1)  // if last row, no more next rows to check
                        {
                            if (FlowSettings.TableData[rec.RowIndex].Column1Value < rec.Flow)
                            {
                                _tableRecList[rec.RowIndex].FlowError = true;
                                _tableRecList[rec.RowIndex].FlowErrorString = Resources.FS950_ViewModels_PrimaryDevices_FlowAscend;
                            }
                            else
                            {
                                _tableRecList[rec.RowIndex].FlowError = false;
                                _tableRecList[rec.RowIndex].FlowErrorString = String.Empty;
                            }
                        }
                    }
                    break;
            }
        }

        private void OnMaxLenChanged()
        {
            if (MaxHeightValue <= 0) return;
            if (_tableRecList == null) return;
            // Uses the same spacing as the constructor: a maximum of 30 over 7 rows gives 0, 5,
            // ..., 30.
            var valueChanged = MaxHeightValue / (FlowSettings.TableRowCount - 1);

            int i = 0;
            while (i < FlowSettings.TableRowCount)
            {
                // i++ is applied after the multiply, so row i gets valueChanged * i.
                _tableRecList[i].Level = valueChanged*i++;
            }
        }
        #endregion

        #region IDataErrorInfo members

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]  // indexer
        {
            get
            {
                string msg = null;
                switch (columnName)
                {
                    case "MaxHeightValue":
                        {
                            // The message comes from FlowSettings' check of MaxLevel; other
                            // columns get null.
                            msg = FlowSettings["MaxLevel"];
                        }
                        break;
                }
                return msg;
            }  
        }
        #endregion

        private DelegateCommand<SelectedCellsInfo> _clearCommand;

        public ICommand ClearCommand
        {
            get { return _clearCommand ?? (_clearCommand = new DelegateCommand<SelectedCellsInfo>(OnClear)); }
        }

        public void OnClear(SelectedCellsInfo info)
        {
            // info.min and info.max are 0-based and inclusive; the second Where empties the set
            // unless the flow column is selected.
            foreach (var record in _tableRecList.Where(record => record.RowIndex - 1 >= info.min && record.RowIndex - 1 <= info.max).Where(record => info.columnIndex == FLOWCOLUMN))
            {
                // If the record raises its Flow change, rec_PropertyChanged copies this zero into
                // TableData and rechecks the order.
                record.Flow = 0;
            }
        }


        private DelegateCommand<SelectedCellsInfo> _interpolateCommand;

        public ICommand InterpolateCommand
        {
            get { return _interpolateCommand ?? (_interpolateCommand = new DelegateCommand<SelectedCellsInfo>(OnInterpolate)); }
        }

        public void OnInterpolate(SelectedCellsInfo info)
        {
            // Rows strictly between min and max are filled on a straight line from the flow at min
            // to the flow at max. For example, min 2 and max 5 with flows 10 and 40 give delta 10
            // and fill rows 3 and 4 with 20 and 30.
            int rangeCount = info.max - info.min;
            double startValue = 0;
            // Needs at least one row between the ends, meaning max - min of 2 or more.
            if (rangeCount - 1 < 1) return;
            if (info.columnIndex != FLOWCOLUMN) return;
            double totalFlrChgCount = _tableRecList[info.max].Flow - _tableRecList[info.min].Flow;
            startValue = _tableRecList[info.min].Flow;
            var delta = totalFlrChgCount / rangeCount;
            // Where keeps list order, so startValue climbs one delta per row in ascending order.
            foreach (var record in _tableRecList.Where(record => record.RowIndex - 1 > info.min && record.RowIndex - 1 < info.max))
            {
                if (info.columnIndex == FLOWCOLUMN)
                {
                    record.Flow = startValue + delta;
                }
                startValue += delta;
            }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == "LevelUserUnit" ||
                propertyName == "VelocityUserUnit" ||
                propertyName == "FlowUserUnit")
            {
                base.OnPropertyChanged(null);
                // Each record is also told to refresh, so the row values shown follow the new
                // units.
                _tableRecList.ForEach(rec => rec.OnPropertyChanged(null));
                return;
            }

            base.OnPropertyChanged(propertyName);
        }
    }
}
