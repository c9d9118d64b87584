/*
 * Backs a graph settings dialog that edits the shared graph settings, a set of overlay measurement
 * curves and one scatter-plot X and Y axis. The constructor snapshots each curve and both scatter
 * axes, then subscribes to their PropertyChanged events. While the dialog is open, a change to
 * AutoScale, AxisPosition, minimum or maximum on one curve axis is copied to the other curves in
 * SelectedYAxisScaleItems, and minimum or maximum changes re-evaluate whether Save is enabled.
 * Save writes GraphSettings out, while Cancel restores every snapshot; both detach the curve
 * handlers before closing the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using FSDataDesktop.Graphs;

using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Chart;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.Infrastructure.Properties;

using Microsoft.Practices.Prism.Commands;

namespace FSDataDesktop.ViewModels.Graphs
{
    public class GraphSettingsViewModel : ActiveViewModelBase
    {
        #region Private Member Variables

        /// <summary>
        /// Created lazily by the command properties below and then reused.
        /// </summary>
        private DelegateCommand _saveSettingsCommand = null;
        private DelegateCommand _cancelSettingsCommand = null;

        /// <summary>
        /// Static, so one flag is shared by every instance; it is true only while
        /// OnCurveAxisPropertyChanged is copying a value to other axes, which makes the
        /// notifications from those copies return at once instead of propagating again.
        /// </summary>
        public static bool IgnoreCurveAxisPropertyChangedNotifications { get; set; }

        public IList<AxisPosition> AxisPositions { get; private set; }
        public List<ChannelSetting> DefaultChannelSettings { get; private set; }
        public GraphSettings GraphSettings { get; private set; }
        public IList<GraphTitleOption> GraphTitleOptions { get; private set; }
        /// <summary>
        /// The constructor wraps its scatter axis argument in a one-element list; that element may
        /// be null, which is why the checks below test it before use.
        /// </summary>
        public List<System.Tuple<IDataChannel, AxisDouble>> ScatterPlotXAxis { get; set; }
        public List<System.Tuple<IDataChannel, AxisDouble>> ScatterPlotYAxis { get; set; }
        public ObservableCollection<System.Tuple<IDataChannel, MeasurementCurve>> SelectedMeasurementCurves { get; private set; }
        /// <summary>
        /// Assigned from outside after construction; OnCurveAxisPropertyChanged enumerates it, so
        /// it must be set before any curve axis raises one of the four handled property names.
        /// </summary>
        public IList SelectedYAxisScaleItems { get; set; }  // actually contains a list of System.Tuple<IDataChannel, MeasurementCurve> objects;
        #endregion // Private Member Variables

        #region Startup

        public override string ViewName
        {
            get { return Resources.FSDataDesktop_Views_Graphs_GraphSettingsView_Titlebar_Text; }
        }

        public DelegateCommand SaveSettingsCommand
        {
            // Caching the command means every RaiseCanExecuteChanged call reaches the same
            // instance the view is bound to.
            get { return _saveSettingsCommand ?? (_saveSettingsCommand = new DelegateCommand(SaveSettings, SaveSettingsCanExecute)); }
        }

        /// <summary>
        /// Returns false when a scatter axis that is present has a minimum above its maximum,
        /// otherwise true only if every curve axis keeps minimum &lt;= maximum. Equal values pass:
        /// minimum 5 and maximum 5 is allowed, minimum 10 and maximum 5 disables Save, and an empty
        /// curve collection yields true.
        /// </summary>
        private bool SaveSettingsCanExecute()
        {
            // scatter plot x and y axis settings are either null because the scatter plot curve defaults are not defined
            // or neither one are null and we'll check them.
            if (ScatterPlotXAxis.Count > 0 &&
                ScatterPlotXAxis[0] != null &&
                ScatterPlotXAxis[0].Item2.MinimumAllowableDisplayValue > ScatterPlotXAxis[0].Item2.MaximumAllowableDisplayValue)
            {
                return false;
            }
            if (ScatterPlotYAxis.Count > 0 &&
                ScatterPlotYAxis[0] != null &&
                ScatterPlotYAxis[0].Item2.MinimumAllowableDisplayValue > ScatterPlotYAxis[0].Item2.MaximumAllowableDisplayValue)
            {
                return false;
            }

            // Return false if any of the overlay curves' minimum is above its maximum (makes no sense),
            // i.e. the user entered the minimum past the maximum "boundary" so the two would no longer cross
            return SelectedMeasurementCurves.All(curve => curve.Item2.Axis.MinimumAllowableDisplayValue <= curve.Item2.Axis.MaximumAllowableDisplayValue);
        }

        private void SaveSettings()
        {
            // Detaches the curve axis handlers first so nothing done while saving and closing is
            // propagated across curves through this instance.
            UnsubscribeToEvents();

            // this transfers the settings from the UI into the static Settings variable.
            GraphSettings.RetrieveSettings();

            // this transfers the settings from the static Settings variable into Settings.settings file.
            GraphSettings.SaveApplicationSettings();
            DoCloseWindow();
        }

        public DelegateCommand CancelSettingsCommand
        {
            get { return _cancelSettingsCommand ?? (_cancelSettingsCommand = new DelegateCommand(CancelSettings, CancelSettingsCanExecute)); }
        }

        private bool CancelSettingsCanExecute()
        {
            // Cancelling is always allowed, even when the entered ranges are invalid.
            return true;
        }

        private void CancelSettings()
        {
            // Handlers are removed before restoring, so restored axis values raising
            // PropertyChanged cannot be copied from one curve onto the others.
            UnsubscribeToEvents();

            // restore the original settings
            GraphSettings.RestoreOriginalSettings();

            // for each curve, restore its original settings
            foreach (var item in SelectedMeasurementCurves)
            {
                // Pairs with SaveOriginalSettings in the constructor.
                item.Item2.RestoreOriginalSettings();
            }

            // Rolls the scatter axes back to the state captured by SaveState in the constructor.
            ScatterPlotXAxis[0].Item2.RestoreState();
            ScatterPlotYAxis[0].Item2.RestoreState();

            // close the window
            DoCloseWindow();
        }

        /// <summary>
        /// Order matters here: GraphSettings must be assigned before BuildDefaultChannelSettings
        /// reads its Settings, and the snapshots are taken before SubscribeToEvents so the saved
        /// state is the state on entry.
        /// </summary>
        public GraphSettingsViewModel(GraphSettings graphSettings, ObservableCollection<Tuple<IDataChannel, MeasurementCurve>> selectedMeasurementCurves, Tuple<IDataChannel, AxisDouble> scatterPlotXAxis, Tuple<IDataChannel, AxisDouble> scatterPlotYAxis)
        {
            AxisPositions = AxisPosition.AllAxisPositions;
            GraphTitleOptions = GraphTitleOption.AllGraphTitleOptions;

            GraphSettings = graphSettings;
            SelectedMeasurementCurves = selectedMeasurementCurves;
            ScatterPlotXAxis = new List<Tuple<IDataChannel, AxisDouble>>() { scatterPlotXAxis };
            ScatterPlotYAxis = new List<Tuple<IDataChannel, AxisDouble>>() { scatterPlotYAxis };

            // Reads GraphSettings.Settings, so it must follow the assignment of GraphSettings
            // above.
            BuildDefaultChannelSettings();

            // save off all the curve settings
            foreach (var item in SelectedMeasurementCurves)
            {
                item.Item2.SaveOriginalSettings();
            }

            ScatterPlotXAxis[0].Item2.SaveState();
            ScatterPlotYAxis[0].Item2.SaveState();

            SubscribeToEvents();
        }

        /// <summary>
        /// Builds one ChannelSetting per ChannelType whose value compares at or above FeetXY2, in
        /// enum order, looking up three settings keys formed from a fixed prefix plus the enum
        /// name; for FeetXY2 the color key is "GraphDefaultChannelColorFeetXY2".
        /// </summary>
        private void BuildDefaultChannelSettings()
        {
            // create a new list of up to three channel settings for the grid on the view.
            DefaultChannelSettings =
                (from item in Enum.GetValues(typeof(ChannelType)).Cast<ChannelType>()
                 where item >= ChannelType.FeetXY2
                 select new ChannelSetting(item,
                     GraphSettings.Settings["GraphDefaultChannelColor" + item.ToString()],
                     GraphSettings.Settings["GraphDefaultChannelLineStyle" + item.ToString()],
                     GraphSettings.Settings["GraphDefaultChannelFillBrush" + item.ToString()]))
                     .ToList();
        }

        #endregion  // Startup

        #region Event Handling

        /// <summary>
        /// Curve axes use the named handler so UnsubscribeToEvents can remove it; each scatter axis
        /// gets a lambda that only refreshes the Save command when its minimum or maximum changes.
        /// </summary>
        private void SubscribeToEvents()
        {
            // handle the PropertyChanged events of all of their curves.
            foreach (var item in SelectedMeasurementCurves)
            {
                item.Item2.Axis.PropertyChanged += OnCurveAxisPropertyChanged;
            }

            // handle the PropertyChanged events so we can call SaveSettingsCommand.RaiseCanExecuteChanged.
            if (ScatterPlotXAxis.Count > 0 && ScatterPlotXAxis[0] != null)
            {
                ScatterPlotXAxis[0].Item2.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == "MinimumAllowableDisplayValue" ||
                        args.PropertyName == "MaximumAllowableDisplayValue")
                    {
                        SaveSettingsCommand.RaiseCanExecuteChanged();
                    }
                };
            }
            if (ScatterPlotYAxis.Count > 0 && ScatterPlotYAxis[0] != null)
            {
                ScatterPlotYAxis[0].Item2.PropertyChanged += (sender, args) =>
                {
                    if (args.PropertyName == "MinimumAllowableDisplayValue" ||
                        args.PropertyName == "MaximumAllowableDisplayValue")
                    {
                        SaveSettingsCommand.RaiseCanExecuteChanged();
                    }
                };
            }
        }

        private void UnsubscribeToEvents()
        {
            // Clears the shared static flag so it cannot stay true after this dialog closes and
            // make another instance ignore every curve axis change.
            IgnoreCurveAxisPropertyChangedNotifications = false;
            // stop handling the PropertyChanged events of all of their curves.
            foreach (var item in SelectedMeasurementCurves)
            {
                item.Item2.Axis.PropertyChanged -= OnCurveAxisPropertyChanged;
            }
        }

        // When an Axis changes, propagate the change out to all other curves
        private void OnCurveAxisPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // ignore the property change event raising while we propagate our axis changes
            if (IgnoreCurveAxisPropertyChangedNotifications) { return; }
            // Set before any copying: each assignment to another curve's axis below may raise
            // PropertyChanged back into this handler, which then returns at the guard above.
            // Example: the maximum of curve A's axis is set to 100; each other curve in
            // SelectedYAxisScaleItems gets 100, and their own notifications are ignored.
            IgnoreCurveAxisPropertyChangedNotifications = true;

            var axis = sender as AxisDouble;
            // A sender that is not an AxisDouble is ignored, and the flag is cleared so later
            // changes are still handled.
            if (axis == null)
            {
                IgnoreCurveAxisPropertyChangedNotifications = false;
                return;
            }

            // Any other property name is not propagated and falls through to clearing the flag.
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "AutoScale":
                    // Only curves in SelectedYAxisScaleItems receive the value, even though every
                    // curve in SelectedMeasurementCurves is subscribed; entries that are not the
                    // expected tuple type are skipped.
                    foreach (var scaleItem in SelectedYAxisScaleItems)
                    {
                        var curve = scaleItem as Tuple<IDataChannel, MeasurementCurve>;
                        // Skips the axis that raised the change so it is not assigned its own
                        // value.
                        if (curve != null && curve.Item2.Axis != axis)
                        {
                            curve.Item2.Axis.AutoScale = axis.AutoScale;
                        }
                    }
                    break;
                case "AxisPosition":
                    foreach (var scaleItem in SelectedYAxisScaleItems)
                    {
                        var curve = scaleItem as Tuple<IDataChannel, MeasurementCurve>;
                        if (curve != null && curve.Item2.Axis != axis)
                        {
                            curve.Item2.Axis.AxisPosition = axis.AxisPosition;
                        }
                    }
                    break;
                case "MinimumAllowableDisplayValue":
                    foreach (var scaleItem in SelectedYAxisScaleItems)
                    {
                        var curve = scaleItem as Tuple<IDataChannel, MeasurementCurve>;
                        if (curve != null && curve.Item2.Axis != axis)
                        {
                            curve.Item2.Axis.MinimumAllowableDisplayValue = axis.MinimumAllowableDisplayValue;
                        }
                    }
                    // A minimum or maximum change can make a range invalid or valid again, so
                    // Save's enabled state is re-evaluated; AutoScale and AxisPosition changes do
                    // not affect it.
                    SaveSettingsCommand.RaiseCanExecuteChanged();
                    break;
                case "MaximumAllowableDisplayValue":
                    foreach (var scaleItem in SelectedYAxisScaleItems)
                    {
                        var curve = scaleItem as Tuple<IDataChannel, MeasurementCurve>;
                        if (curve != null && curve.Item2.Axis != axis)
                        {
                            curve.Item2.Axis.MaximumAllowableDisplayValue = axis.MaximumAllowableDisplayValue;
                        }
                    }
                    SaveSettingsCommand.RaiseCanExecuteChanged();
                    break;
            }

            // Cleared once copying is done so the user's next edit is handled normally.
            IgnoreCurveAxisPropertyChangedNotifications = false;
        }

        #endregion  // Event Handling
    }
}
