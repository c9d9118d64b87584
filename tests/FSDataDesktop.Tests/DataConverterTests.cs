using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Xunit;

namespace FSDataDesktop.Tests
{
    public class DataConverterTests
    {
        [Fact]
        public void ConvertsDistanceAndLeavesUnknownUnitsAlone()
        {
            Assert.Equal(3.28084, DataConverter.Convert(1.0, MeasurementUnitType.Meter, MeasurementUnitType.Feet), 4);
            Assert.Equal(7.5, DataConverter.Convert(7.5, MeasurementUnitType.Unknown, MeasurementUnitType.Feet));
        }
    }
}
