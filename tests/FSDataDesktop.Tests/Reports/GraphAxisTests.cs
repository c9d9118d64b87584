using System.ComponentModel;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Chart;
using Xunit;

namespace FSDataDesktop.Tests.Reports
{
    /// <summary>
    /// Jobs: time-series and scatter graphs, graph settings. GraphSettings' constructor checks the stored line styles
    /// and fill brushes against LineStyle.LineStyles and GraphBrush.GraphBrushes, whose classes hold a DoubleCollection
    /// and a Brush (PresentationCore), so under Mono no graph view model, GraphService or settings dialog can be made.
    /// The axis state they keep for Fit and for the settings dialog's Cancel runs.
    /// </summary>
    public class GraphAxisTests
    {
        [Fact]
        public void FitShowsTheWholeAllowedRangeAndCancelRestoresTheSavedAxis()
        {
            var axis = new AxisDouble { MinimumAutoScaleDisplayValue = 0, MaximumAutoScaleDisplayValue = 10, AutoScale = true, Units = MeasurementUnitType.Meter };
            axis.SaveState();
            axis.MinimumAllowableDisplayValue = 11;
            axis.Units = MeasurementUnitType.Feet;
            Assert.False(axis.AutoScale);
            Assert.NotNull(((IDataErrorInfo)axis)["MaximumAllowableDisplayValue"]);

            axis.MaximumAllowableDisplayValue = 14;
            axis.MinimumDisplayValue = 12;
            Assert.False(axis.IsMaximized);
            axis.Maximize();
            Assert.True(axis.IsMaximized);
            Assert.Equal(11, axis.MinimumDisplayValue);

            axis.RestoreState();
            Assert.True(axis.AutoScale);
            Assert.Equal(new[] { 0.0, 10, 0, 10 }, new[] { axis.MinimumAllowableDisplayValue, axis.MaximumAllowableDisplayValue, axis.MinimumDisplayValue, axis.MaximumDisplayValue });
            Assert.Equal(MeasurementUnitType.Meter, axis.Units);
        }

        /// <summary>New data that widens the auto-scale range while the dialog is open does not turn auto-scale off on Cancel.</summary>
        [Fact]
        public void CancelKeepsAutoScaleOnAfterNewDataWidensTheAutoScaleRange()
        {
            var axis = new AxisDouble { MinimumAutoScaleDisplayValue = 0, MaximumAutoScaleDisplayValue = 10, AutoScale = true };
            axis.SaveState();
            axis.MaximumAutoScaleDisplayValue = 20;

            axis.RestoreState();
            Assert.True(axis.AutoScale);
            Assert.Equal(new[] { 10.0, 10, 10 }, new[] { axis.MaximumAutoScaleDisplayValue, axis.MaximumAllowableDisplayValue, axis.MaximumDisplayValue });
        }
    }
}
