/*
 * Draws several measurement curves on one time chart, each with its own Y axis, and keeps the
 * chart and the view model in step in both directions. When the DataContext changes, the view
 * detaches from the old view model, attaches to the new one, and replays the time-axis bounds onto
 * the chart. Adding entries to SelectedMeasurementCurves creates a series and a Y axis named from
 * the channel Id; Remove and Reset take them down again. Two suspension flags stop chart X-axis
 * changes and view-model time-axis changes from feeding each other in a loop. The default Y axis
 * is hidden and fixed at 0..1; its Scale and Value act as a shared zoom that is mapped onto each
 * curve's own range.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using FSDataDesktop.Graphs;
using FSDataDesktop.ViewModels.Graphs;
using Garlavia.Melmedor.Infrastructure.Chart;
using Garlavia.Melmedor.Infrastructure.Data;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.Localization;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using C1.WPF.C1Chart;

namespace FSDataDesktop.Views.Graphs
{
  public partial class OverlaidTimeSeriesChartView : ChartViewBase
  {
    #region Fields

    /// <summary>
    /// Joined with the channel Id to name each curve's Y axis. Every lookup below rebuilds the same
    /// name, so a curve's axis is found by name rather than by reference.
    /// </summary>
    public const string AxisPrefix = "Axis_";

    /// <summary>
    /// When the series count would exceed this, CheckMaxNoSeries hides the chart and shows the
    /// warning, but series are still added.
    /// </summary>
    private const int MaxNoSeries = 8;

    private const string SeriesPrefix = "Series_";

    #endregion

    #region Properties

    /// <summary>
    /// Rebuilt each time InitializeForNewSite replaces the X axis, and tied to that axis instance.
    /// </summary>
    private TimeAxisAnnotationFormatter TimeAxisAnnotationFormatter { get; set; }

    /// <summary>
    /// Null when the DataContext is null or another type; the handlers below assume it is set.
    /// </summary>
    public OverlaidTimeSeriesGraphViewModel ViewModel
    {
      get { return DataContext as OverlaidTimeSeriesGraphViewModel; }
    }

    #endregion

    #region Constructors

    public OverlaidTimeSeriesChartView()
    {
      InitializeComponent();
      Initialize(Chart, MainGrid);
      // The default Y axis is fixed to 0..1 and hidden, so its Scale and Value describe only a
      // normalized zoom window. UpdateAllYAxisLimits and AddCurve apply that window to every curve
      // axis.
      Chart.View.Margin = new Thickness(Double.NaN, -15, Double.NaN, Double.NaN);
      Chart.View.AxisY.Min = 0;
      Chart.View.AxisY.Max = 1;
      Chart.View.AxisY.Visible = false;
    }

    #endregion

    #region Methods

    protected override void SubscribeToViewModelEvents()
    {
      // The matching detach is in UnsubscribeToViewModelEvents, which OnDataContextChanged calls
      // with the old model first, so handlers are not attached twice.
      base.SubscribeToViewModelEvents();
      ViewModel.SelectedMeasurementCurves.CollectionChanged += OnChannelsChanged;
      ViewModel.TimeAxis.PropertyChanged += OnTimeAxisPropertyChanged;
    }

    private void UnsubscribeToViewModelEvents(OverlaidTimeSeriesGraphViewModel oldViewModel)
    {
      // The previous DataContext was null or not this view model type, so there is nothing to
      // detach.
      if (oldViewModel == null)
        return;

      base.UnsubscribeToViewModelEvents(oldViewModel);
      oldViewModel.SelectedMeasurementCurves.CollectionChanged -= OnChannelsChanged;
      oldViewModel.TimeAxis.PropertyChanged -= OnTimeAxisPropertyChanged;
    }

    protected override void OnAxisXPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // The view is writing the X axis itself, so this change must not flow back into the view
      // model.
      if (IsChartXAxisPropertyChangedSuspended)
        return;

      // Makes OnTimeAxisPropertyChanged ignore the TimeAxis notifications raised by the
      // assignments below.
      IsViewModelXAxisPropertyChangedSuspended = true;

      if (e.PropertyName == "Scale" || e.PropertyName == "Value")
      {
        ViewModel.TimeAxis.MinimumDisplayValue = Chart.View.AxisX.GetDisplayMinimum().ToDateTime();
        ViewModel.TimeAxis.MaximumDisplayValue = Chart.View.AxisX.GetDisplayMaximum().ToDateTime();

        UpdateZoomLevel();
      }

      IsViewModelXAxisPropertyChangedSuspended = false;
    }

    /// <summary>
    /// Picks the first zoom level whose TimeSpan is within one second of the displayed span,
    /// otherwise the last level. For example, a displayed span of 7 days plus 0.5 s matches a 7-day
    /// level, while a 6-day span with no matching level falls back to Last().
    /// </summary>
    private void UpdateZoomLevel()
    {
      var lengthOfAxis = ViewModel.TimeAxis.MaximumDisplayValue - ViewModel.TimeAxis.MinimumDisplayValue;
      GraphZoomLevel zoomLevel = ViewModel.GraphZoomLevels.FirstOrDefault(item =>
      {
        if (item.TimeSpan != null)
        {
          TimeSpan timeSpan = (TimeSpan) item.TimeSpan;
          return Math.Abs((timeSpan - lengthOfAxis).Value.TotalSeconds) <= 1.0;
        }
        return false;

      }) ?? ViewModel.GraphZoomLevels.Last();

      ViewModel.GraphZoomLevel = zoomLevel;
    }

    /// <summary>
    /// The shared Y axis spans 0..1, so its Scale and Value are a fraction of range that is pushed
    /// to every curve axis.
    /// </summary>
    protected override void OnAxisYPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Scale" || e.PropertyName == "Value")
      {
        var axis = sender as Axis;
        if (axis != null)
        {
          UpdateAllYAxisLimits(axis.Scale, axis.Value);
        }
      }
    }

    private void OnChannelsChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
    {
      // Only Add, Reset and Remove are handled; Replace and Move notifications change nothing on
      // the chart.
      switch (notifyCollectionChangedEventArgs.Action)
      {
        case NotifyCollectionChangedAction.Add:
          foreach (var newItem in notifyCollectionChangedEventArgs.NewItems)
          {
            AddCurve(newItem as Tuple<IDataChannel, MeasurementCurve>);
          }
          break;

        case NotifyCollectionChangedAction.Reset:
          // A Reset carries no OldItems, so each curve is recovered from the Tag of the first
          // remaining series until none are left.
          while (Chart.Data.Children.Count > 0)
          {
            RemoveCurve(Chart.Data.Children[0].Tag as Tuple<IDataChannel, MeasurementCurve>);
          }

          Chart.View.Axes.Clear();
          break;

        case NotifyCollectionChangedAction.Remove:
          foreach (var oldItem in notifyCollectionChangedEventArgs.OldItems)
          {
            RemoveCurve(oldItem as Tuple<IDataChannel, MeasurementCurve>);
          }
          break;
      }
      // Re-applied after every change because only the first series' axis may show Y gridlines,
      // and that series can change.
      ShowYAxisGridlines(ViewModel.GraphSettings.ShowYAxisGridLines);
    }

    protected override void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      UnsubscribeToViewModelEvents(e.OldValue as OverlaidTimeSeriesGraphViewModel);
      if (ViewModel == null)
        return;
      SubscribeToViewModelEvents();

      // The allowable bounds are replayed before the display values, because the display cases
      // only apply the view once all four values are present.
      if (ViewModel.SelectedSite != null)
      {
        OnIsNewSiteChanged();

        OnTimeAxisPropertyChanged(this, new PropertyChangedEventArgs("MinimumAllowableDisplayValue"));
        OnTimeAxisPropertyChanged(this, new PropertyChangedEventArgs("MaximumAllowableDisplayValue"));
        OnTimeAxisPropertyChanged(this, new PropertyChangedEventArgs("MinimumDisplayValue"));
        OnTimeAxisPropertyChanged(this, new PropertyChangedEventArgs("MaximumDisplayValue"));
      }
    }

    /// <summary>
    /// Runs on each series' Loaded and Unloaded events. It copies the chart's actual X extent into
    /// the allowable bounds.
    /// </summary>
    private void OnDataSeriesAddedOrRemoved(object sender, RoutedEventArgs e)
    {
      ViewModel.TimeAxis.MinimumAllowableDisplayValue = Chart.View.AxisX.ActualMin.ToDateTime();
      ViewModel.TimeAxis.MaximumAllowableDisplayValue = Chart.View.AxisX.ActualMax.ToDateTime();
      // A Scale of at least 1 with Value at or below 0 is the full view, so the view model takes
      // the chart's range. Otherwise the chart is moved back to the view model's window, with the
      // flag set so OnAxisXPropertyChanged does not echo it.
      if (Chart.View.AxisX.Scale >= 1 && Chart.View.AxisX.Value <= 0)
      {
        ViewModel.TimeAxis.MinimumDisplayValue = Chart.View.AxisX.GetDisplayMinimum().ToDateTime();
        ViewModel.TimeAxis.MaximumDisplayValue = Chart.View.AxisX.GetDisplayMaximum().ToDateTime();
      }
      else
      {
        IsChartXAxisPropertyChangedSuspended = true;
        Chart.View.AxisX.SetView(ViewModel.TimeAxis);
        IsChartXAxisPropertyChangedSuspended = false;
      }
    }

    private void OnMeasurementCurveAxisPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      var measurementCurveAxis = sender as AxisDouble;
      if (measurementCurveAxis == null)
        return;

      // The series is matched by reference to the changed axis object. The chart axis is then
      // found by its name.
      var series = Chart.Data.Children.FirstOrDefault(item => item.Tag is Tuple<IDataChannel, MeasurementCurve> &&
                   (item.Tag as Tuple<IDataChannel, MeasurementCurve>).Item2.Axis == measurementCurveAxis);

      if(series == null)
        return;

      var curve = series.Tag as Tuple<IDataChannel, MeasurementCurve>;
      if (curve == null)
        return;

      var axis = Chart.View.Axes.FirstOrDefault(item => item.Name == AxisPrefix + curve.Item1.Id);
      if (axis == null)
        return;

      switch (e.PropertyName)
      {
        case  "AxisPosition":
          axis.Position = measurementCurveAxis.AxisPosition.C1AxisPosition;

          var panel = axis.Title as StackPanel;
          if (panel == null)
            break;

          var textBlock = panel.Children[0] as TextBlock;
          if (textBlock == null)
            break;

          // An axis on the far side gets its title rotated 180 degrees about its centre; an axis
          // on the near side keeps it unrotated from its corner.
          textBlock.RenderTransform = measurementCurveAxis.AxisPosition.C1AxisPosition == C1.WPF.C1Chart.AxisPosition.Near
              ? new RotateTransform(0)
              : (Transform)new RotateTransform(180);

          textBlock.RenderTransformOrigin = measurementCurveAxis.AxisPosition.C1AxisPosition == C1.WPF.C1Chart.AxisPosition.Near
              ? new Point(0, 0)
              : new Point(0.5, 0.5);

          break;

        case "MaximumAllowableDisplayValue":

          // Clearing Min first stops the axis from holding Min at or above Max. For example, with
          // Min 50 and a new maximum of 40, Min becomes NaN and then Max becomes 40.
          if (!Double.IsNaN(axis.Min) && axis.Min >= measurementCurveAxis.MaximumAllowableDisplayValue)
          {
            axis.Min = Double.NaN;
          }
          axis.Max = measurementCurveAxis.MaximumAllowableDisplayValue;

          break;

        case "MinimumAllowableDisplayValue":

          // Mirror of the case above: a Max at or below the new minimum is cleared before Min is
          // set.
          if (!Double.IsNaN(axis.Max) && axis.Max <= measurementCurveAxis.MinimumAllowableDisplayValue)
          {
            axis.Max = Double.NaN;
          }
          axis.Min = measurementCurveAxis.MinimumAllowableDisplayValue;

          break;

        case "MinimumDisplayValue":
        case "MaximumDisplayValue":
          axis.SetView(measurementCurveAxis);
          break;
      }
    }

    private void OnMeasurementCurvePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      var measurementCurve = sender as MeasurementCurve;
      if (measurementCurve == null)
        return;

      // The series is matched by the MeasurementCurve instance that raised the event. The axis may
      // be missing, so it is null-checked before use.
      var series = Chart.Data.Children.FirstOrDefault(item => item.Tag is Tuple<IDataChannel, MeasurementCurve> &&
                                                        (item.Tag as Tuple<IDataChannel, MeasurementCurve>).Item2 == measurementCurve);
      if (series == null)
        return;

      var curve = series.Tag as Tuple<IDataChannel, MeasurementCurve>;
      if (curve == null)
        return;

      var axis = Chart.View.Axes.FirstOrDefault(item => item.Name == AxisPrefix + curve.Item1.Id);
      switch (e.PropertyName)
      {
        case "Color":
          var brush = measurementCurve.Color.Brush;

          // Rain series draw as columns, so the colour goes to the symbols; other series colour
          // their connecting line.
          if (measurementCurve.DataChannel.ChannelType.IsRain())
          {
            series.SymbolStroke = brush;
            series.SymbolFill = brush;
          }
          else
          {
            series.ConnectionFill = brush;
            series.ConnectionStroke = brush;
          }

          // A new axis line is built for the new brush even when no axis was found, in which case
          // it is not attached.
          var line = new Line { Stroke = brush, StrokeThickness = 2 };
          if (axis != null)
          {
            axis.AxisLine = line;
          }

          // Whenever anything assigns the line's Stroke, it is set back to the captured brush,
          // which keeps the axis line in the curve colour.
          DependencyPropertyDescriptor.FromProperty(Shape.StrokeProperty, typeof(Line))
                                      .AddValueChanged(line,
                                                       (s, args) =>
                                                         {
                                                           (s as Line).Stroke = brush;
                                                         });

          // The rain fill brush is built from the curve colour, so it has to be rebuilt after a
          // colour change.
          Fill(curve, series);

          break;

        case "FillBrush":
          Fill(curve, series);
          break;

        case "LineStyle":
          series.ConnectionStrokeDashes = measurementCurve.LineStyle.Stroke;
          break;
      }
    }

    private void OnTimeAxisPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Set by OnAxisXPropertyChanged while it writes these same TimeAxis values from the chart.
      if (IsViewModelXAxisPropertyChangedSuspended)
        return;

      // Suppress axis property change to update view model, because that would be a cyclic update!
      IsChartXAxisPropertyChangedSuspended = true;

      switch (e.PropertyName)
      {
        case "MinimumAllowableDisplayValue":
          // A known bound fixes the axis end; a null bound returns it to automatic. In both cases
          // Scale 1 and Value 0 reset the chart to the full range.
          if (ViewModel.TimeAxis.MinimumAllowableDisplayValue.HasValue)
          {
            Chart.View.AxisX.AutoMin = false;
            Chart.View.AxisX.Min = ViewModel.TimeAxis.MinimumAllowableDisplayValue.Value.ToOADate();
            Chart.View.AxisX.Scale = 1;
            Chart.View.AxisX.Value = 0;
          }
          else
          {
            Chart.View.AxisX.AutoMin = true;
            Chart.View.AxisX.Min = Double.NaN;
            Chart.View.AxisX.Scale = 1;
            Chart.View.AxisX.Value = 0;
          }
          break;

        case "MaximumAllowableDisplayValue":
          if (ViewModel.TimeAxis.MaximumAllowableDisplayValue.HasValue)
          {
            Chart.View.AxisX.AutoMax = false;
            Chart.View.AxisX.Max = ViewModel.TimeAxis.MaximumAllowableDisplayValue.Value.ToOADate();
            Chart.View.AxisX.Scale = 1;
            Chart.View.AxisX.Value = 0;
          }
          else
          {
            Chart.View.AxisX.AutoMax = true;
            Chart.View.AxisX.Max = Double.NaN;
            Chart.View.AxisX.Scale = 1;
            Chart.View.AxisX.Value = 0;
          }
          break;

        case "MinimumDisplayValue":
        case "MaximumDisplayValue":
          // SetView is applied only when all four bounds are known. Partial updates during a
          // replay wait until the last value arrives.
          if (ViewModel.TimeAxis.MinimumAllowableDisplayValue.HasValue && ViewModel.TimeAxis.MaximumAllowableDisplayValue.HasValue &&
              ViewModel.TimeAxis.MinimumDisplayValue.HasValue && ViewModel.TimeAxis.MaximumDisplayValue.HasValue)
          {
            Chart.View.AxisX.SetView(ViewModel.TimeAxis);
          }
          break;
      }

      IsChartXAxisPropertyChangedSuspended = false;
    }

    protected override void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.OnViewModelPropertyChanged(sender, e);

      switch (e.PropertyName)
      {
        // The flag works as a one-shot trigger: the shared Y zoom returns to full view and the
        // flag is cleared.
        case "IsResetYScale":
          Chart.View.AxisY.Scale = 1;
          Chart.View.AxisY.Value = 0;
          ViewModel.IsResetYScale = false;
          break;

        case "TimeAxis":
          IsChartXAxisPropertyChangedSuspended = true;
          Chart.View.AxisX.SetView(ViewModel.TimeAxis);
          IsChartXAxisPropertyChangedSuspended = false;
          break;
      }
    }

    private void AddCurve(Tuple<IDataChannel, MeasurementCurve> curve)
    {
      // The offset of 1 counts the series about to be added, because the count check runs before
      // Children.Add.
      CheckMaxNoSeries(1);

      var axisLineBrush = curve.Item2.Color.Brush;
      axisLineBrush.Freeze();
      var axisLine = new Line { Stroke = axisLineBrush, StrokeThickness = 2 };

      // The axis starts with the curve's allowable range and copies the shared Y Scale and Value,
      // so a new curve appears at the current zoom.
      var axis = new LocDoubleAxis
      {
        Name = AxisPrefix + curve.Item1.Id,
        AxisType = AxisType.Y,
        Foreground = AxisBrush,
        AxisLine = axisLine,
        AutoMin = false,
        AutoMax = false,
        Min = curve.Item2.Axis.MinimumAllowableDisplayValue,
        Max = curve.Item2.Axis.MaximumAllowableDisplayValue,

        Scale = Chart.View.AxisY.Scale,
        Value = Chart.View.AxisY.Value,
        Position = curve.Item2.Axis.AxisPosition.C1AxisPosition,
        Tag = curve
      };

      // Update the axis display range to reflect the current view in the chart, because the graph
      // is zoomed in some cases and not showing the min allowable data value currently.
      curve.Item2.Axis.MinimumDisplayValue = curve.Item2.Axis.MinimumAllowableDisplayValue + (Chart.View.AxisY.Value * (curve.Item2.Axis.MaximumAllowableDisplayValue - curve.Item2.Axis.MinimumAllowableDisplayValue) * (1 - Chart.View.AxisY.Scale));
      // Same mapping as UpdateAllYAxisLimits. With an allowable range of 0..100, Scale 0.5 and
      // Value 0.2: min = 0 + 0.2*100*0.5 = 10 and max = 100 - 0.8*100*0.5 = 60.
      curve.Item2.Axis.MaximumDisplayValue = curve.Item2.Axis.MaximumAllowableDisplayValue -
                                             ((1 - Chart.View.AxisY.Value) *
                                              (curve.Item2.Axis.MaximumAllowableDisplayValue - curve.Item2.Axis.MinimumAllowableDisplayValue) *
                                              (1 - Chart.View.AxisY.Scale));


      var title = new StackPanel
      {
        Orientation = Orientation.Vertical
      };

      var titleTextBlock = new TextBlock { VerticalAlignment = System.Windows.VerticalAlignment.Top, TextAlignment = System.Windows.TextAlignment.Center, Foreground = Brushes.Black };

      // Bound through the tuple, so a change to the curve's Label updates the axis title.
      var textBinding = new Binding { Source = curve, Path = new PropertyPath("Item2.Label") };
      titleTextBlock.SetBinding(TextBlock.TextProperty, textBinding);

      title.Children.Add(titleTextBlock);

      axis.Title = title;;

      // Whenever anything assigns the axis line's Stroke, it is put back to the frozen curve
      // brush.
      DependencyPropertyDescriptor.FromProperty(Shape.StrokeProperty, typeof(Line))
                                  .AddValueChanged(axisLine,
                                                   (sender, args) =>
                                                   {
                                                     (sender as Line).Stroke = axisLineBrush;
                                                   });

      Chart.View.Axes.Add(axis);

      // The X, Y and Label bindings go through the tuple, and Tag holds that same tuple instance.
      // RemoveCurve and the Reset loop rely on that instance to find the series.
      var series = new XYDataSeries { Name = SeriesPrefix + curve.Item1.Id };
      series.Display = SeriesDisplay.GraphOnly; // Prevents the legend to be created by the series. A legend has already been added.

      var xBinding = new Binding {Source = curve, Path = new PropertyPath("Item2.X")};
      series.SetBinding(XYDataSeries.XValuesSourceProperty, xBinding);

      var yBinding = new Binding {Source = curve, Path = new PropertyPath("Item2.Y")};
      series.SetBinding(XYDataSeries.ValuesSourceProperty, yBinding);

      var labelBinding = new Binding {Source = curve, Path = new PropertyPath("Item2.Label")};
      series.SetBinding(XYDataSeries.LabelProperty, labelBinding);

      var brush = curve.Item2.Color.Brush;
      brush.Freeze();
      series.AxisX = "X";
      // Binds the series to its own Y axis by name, so each curve scales independently.
      series.AxisY = axis.Name;
      series.ConnectionFill = brush;
      series.ConnectionStroke = brush;
      series.ConnectionStrokeDashes = curve.Item2.LineStyle.Stroke;
      series.ConnectionStrokeThickness = 1;
      series.Tag = curve;
      // Both events recompute the X extent; RemoveCurve detaches them again.
      series.Loaded += OnDataSeriesAddedOrRemoved;
      series.Unloaded += OnDataSeriesAddedOrRemoved;

      // Rain data is drawn as columns from 0. The top is the largest Y value rounded up to
      // hundredths, times 5: for example, 1.234 becomes 1.24 and Max 6.2. With no data, Max is 5.
      // This replaces the allowable range set above.
      if (curve.Item1.ChannelType.IsRain())
      {
        series.ChartType = ChartType.Column;
        series.SymbolStroke = brush;

        var fillBrush = curve.Item2.FillBrush.BrushBuilder(curve.Item2.Color.SystemColor);
        fillBrush.Freeze();

        series.SymbolFill = fillBrush;

        axis.AutoMin = false;
        axis.Min = 0;

        axis.AutoMax = false;
        if (curve.Item2.Y == null || !curve.Item2.Y.Any())
          axis.Max = 5;
        else
        {
          double roundedUp = curve.Item2.Y.Max();
          roundedUp = Math.Ceiling(roundedUp * 100) / 100;

          axis.Max = roundedUp * 5;
        }
      }

      Chart.Data.Children.Add(series);
      
      // Subscribed last, once the axis and series exist for the handlers to find; RemoveCurve
      // detaches both.
      curve.Item2.PropertyChanged += OnMeasurementCurvePropertyChanged;
      curve.Item2.Axis.PropertyChanged += OnMeasurementCurveAxisPropertyChanged;
    }

    private void CheckMaxNoSeries(int offset)
    {
      // The count includes the offset. With 8 series shown, adding one gives 9 > 8 and hides the
      // chart; after a removal, an offset of 0 can show it again.
      if (Chart.Data.Children.Count + offset > MaxNoSeries)
      {
        Chart.Visibility = Visibility.Hidden;
        WarningMessageTooManyChannels.Visibility = Visibility.Visible;
      }
      else
      {
        Chart.Visibility = Visibility.Visible;
        WarningMessageTooManyChannels.Visibility = Visibility.Hidden;
      }
    }

    private void Fill(Tuple<IDataChannel, MeasurementCurve> curve, DataSeries series)
    {
      // Only rain channels use a fill; the brush combines the curve's fill pattern and colour.
      if (curve.Item1.IsRainChannel)
      {
        var fillBrush = curve.Item2.FillBrush.BrushBuilder(curve.Item2.Color.SystemColor);
        fillBrush.Freeze();
        series.SymbolFill = fillBrush;
      }
    }

    protected override void InitializeForNewSite()
    {
      Chart.Reset(true);

      // Remove x axis event handler before replacing the x axis since otherwise the event handler
      // would raise an exception.
      Chart.View.AxisX.PropertyChanged -= OnAxisXPropertyChanged;

      Chart.View.AxisX = new Axis { IsTime = true, AnnoFormat = "d" };
      TimeAxisAnnotationFormatter = new TimeAxisAnnotationFormatter(Chart.View.AxisX);

      ShowGridLines(Chart.View.AxisX, ViewModel.GraphSettings.ShowXAxisGridLines);

      // Frozen before use, so the brush cannot be changed afterwards.
      AxisBrush.Freeze();
      Chart.View.AxisX.Foreground = AxisBrush;

      Chart.View.AxisX.PropertyChanged += OnAxisXPropertyChanged;

      // Set zoom level to whole range.
      ViewModel.GraphZoomLevel = ViewModel.GraphZoomLevels.Last();
      Chart.View.AxisY.Scale = 1;
      Chart.View.AxisY.Value = 0;
    }

    private void RemoveCurve(Tuple<IDataChannel, MeasurementCurve> curve)
    {
      // Tuple does not overload ==, so this compares references and matches the exact tuple stored
      // in Tag by AddCurve.
      var series =
        Chart.Data.Children.FirstOrDefault(
          item =>
          item.Tag as Tuple<IDataChannel, MeasurementCurve> == curve);
      if (series != null)
      {
        // Detached before removal, so the series' Unloaded event does not recompute the X extent.
        series.Loaded -= OnDataSeriesAddedOrRemoved;
        series.Unloaded -= OnDataSeriesAddedOrRemoved;
        Chart.Data.Children.Remove(series);
      }

      var axis =
        Chart.View.Axes.FirstOrDefault(item => item.Name == AxisPrefix + curve.Item1.Id);

      if (axis != null)
      {
        Chart.View.Axes.Remove(axis);
      }
            
      // The offset is 0 because the series is already gone; dropping back to 8 or fewer shows the
      // chart again.
      CheckMaxNoSeries(0);

      curve.Item2.PropertyChanged -= OnMeasurementCurvePropertyChanged;
      curve.Item2.Axis.PropertyChanged -= OnMeasurementCurveAxisPropertyChanged;
    }

    protected override void ShowXAxisGridlines(bool isVisible)
    {
      ShowGridLines(Chart.View.AxisX, isVisible);
    }

    protected override void ShowYAxisGridlines(bool isVisible)
    {
      DataSeries firstSeries;

      // With no series there are no curve axes to update.
      if (Chart.Data.Children.Any())
      {
        firstSeries = Chart.Data.Children[0];
      }
      else
      {
        return;
      }

      foreach (DataSeries ser in Chart.Data.Children)
      {
        var curve = ser.Tag as Tuple<IDataChannel, MeasurementCurve>;
        if (curve == null)
          return;

        // Only the first series' axis can show gridlines, so at most one set of Y gridlines is
        // drawn. The loop stops at the first series without a curve tag.
        ShowGridLines(Chart.View.Axes.FirstOrDefault(item => item.Name == AxisPrefix + curve.Item1.Id),
                      (ser.Equals(firstSeries) && isVisible));
      }
    }

    /// <summary>
    /// Maps the normalized zoom onto each curve's allowable range. With Scale 1 the display equals
    /// the allowable range for any Value; with Scale 0.5 and Value 0 on a range of 0..100, the
    /// display becomes 0..50.
    /// </summary>
    private void UpdateAllYAxisLimits(double scale, double val)
    {
      foreach (var curve in ViewModel.SelectedMeasurementCurves)
      {
        var measurementCurve = curve.Item2;

        double min = measurementCurve.Axis.MinimumAllowableDisplayValue + (val*(measurementCurve.Axis.MaximumAllowableDisplayValue - measurementCurve.Axis.MinimumAllowableDisplayValue)*(1 - scale));
        double max = measurementCurve.Axis.MaximumAllowableDisplayValue - ((1 - val)*(measurementCurve.Axis.MaximumAllowableDisplayValue - measurementCurve.Axis.MinimumAllowableDisplayValue)*(1 - scale));

        // If the axis object raises these property names, OnMeasurementCurveAxisPropertyChanged
        // applies them to the matching chart axis through SetView.
        measurementCurve.Axis.MinimumDisplayValue = min;
        measurementCurve.Axis.MaximumDisplayValue = max;
      }
    }
    #endregion
  }
}
