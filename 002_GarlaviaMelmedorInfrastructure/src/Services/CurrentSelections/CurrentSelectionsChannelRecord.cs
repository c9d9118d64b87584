/*
 * Holds one data channel together with the unit it is shown in and a flag saying whether it is
 * selected; it has no behaviour of its own.
 */
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.Infrastructure.Data;

namespace Garlavia.Melmedor.Infrastructure.Services.CurrentSelections
{
	/// <summary>
	/// Ithe CurrentSelectionsChannelRecord class.
	/// </summary>
	public class CurrentSelectionsChannelRecord
	{
		public MeasurementUnitType DisplayUnit { get; set; }
		public bool Selected { get; set; }
		public IDataChannel Type { get; set; }
	}
}
