/*
 * Builds statistical summaries of measurement records over a report window, one per requested
 * channel: overall minimum, maximum, time-weighted average and total, plus optional hourly or
 * daily interval rows. GetReportData first creates a ChannelSummary for each channel, picking the
 * display unit, the total unit and the total flag from the channel type and the UnitSettings
 * resolved through ServiceLocator. It then feeds each channel's records into a TimeSeries and
 * reads the statistics back from it. CalcIntervalSummaries reuses that same series and record
 * query to fill IntervalSummaries, a list the caller must create first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garlavia.Melmedor.Infrastructure.MeasurementsManager;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using Garlavia.Melmedor.Infrastructure.Units;
using static Garlavia.Melmedor.Infrastructure.Data.DataCalcTypes;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure;
using Microsoft.Practices.ServiceLocation;

namespace FSDataDesktop.Reports.DataReports
{
	public class DataSummaryRptHelper
	{
		/// <summary>
		/// Window padding in minutes: GetReportData loads records starting one minute more than
		/// this before the window and ending one minute more than this after it, while statistics
		/// are still asked only for the window itself.
		/// </summary>
		const int MaxInterval = 60;

		/// <summary>
		/// Input for one channel; FieldName is the key looked up in each record's Measurements, and
		/// DataUnits is the unit that minimum, maximum and average values are converted to.
		/// </summary>
		public class ChannelInfo
		{
			public ChannelType ChannelType;
			public string FieldName;
			public MeasurementUnitType DataUnits;
		}

		public class Summary
		{
			/// <summary>
			/// None means no interval rows are built; Hourly and Daily choose a slot length of 60
			/// or 1440 minutes.
			/// </summary>
			public enum eSummaryType
			{
				None,
				Hourly,
				Daily,
			};

			public class ChannelSummary
			{
				/// <summary>
				/// A value with its time; TimeStamp stays at its default for averages and totals,
				/// which have no single time.
				/// </summary>
				public class ChannelSummaryRecord
				{
					public DateTime TimeStamp;
					public double Data = 0;
				}
				/// <summary>
				/// One slot of the interval table; its statistics stay null when no record falls in
				/// the slot.
				/// </summary>
				public class IntervalSummary
				{
					public DateTime TimeStamp;
					public ChannelSummaryRecord Minimum;
					public ChannelSummaryRecord Maximum;
					public ChannelSummaryRecord Average;
					public ChannelSummaryRecord Total;
				}

				public ChannelType ChannelTypeId;
				public MeasurementUnitType UnitId;
				/// <summary>
				/// True for the volume increment, total and energy types; the overall total is
				/// chosen by its own switch on channel type, not by this flag.
				/// </summary>
				public bool HasTotal;
				public MeasurementUnitType TotalUnitId;
				public DataCalcTypeId DataCalcTypeId;

				public string DbColumnName;

				#region overall summaries
				/// <summary>
				/// All four stay null when the channel has no value inside the window;
				/// OverallAverage also stays null when the average comes back NaN.
				/// </summary>
				public ChannelSummaryRecord OverallMinimum;
				public ChannelSummaryRecord OverallMaximum;
				public ChannelSummaryRecord OverallAverage;
				public ChannelSummaryRecord OverallTotal;
				#endregion

				/// <summary>
				/// Left null when SummaryType is None.
				/// </summary>
				public List<IntervalSummary> IntervalSummaries;

			}

			public DateTime StartTime;
			public DateTime EndTime;
			public eSummaryType SummaryType;

			/// <summary>
			/// One entry per input channel, in the same order.
			/// </summary>
			public ChannelSummary[] Channels;
		}

		public static Summary GetReportData(DateTime startTime, DateTime endTime
			, IEnumerable<MeasurementsRecord> dataSource
			, Summary.eSummaryType summaryType
			, IList<ChannelInfo> channels
			, bool isForReports = false
			, MeasurementUnitType _selectedScalingFactor = MeasurementUnitType.None)
		{
			Summary summaryTable;

			try
			{
				// An empty channel list returns null; a null list throws, and the outer catch also
				// returns null.
				if (channels.Count < 1)
				{
					summaryTable = null;
				}
				else
				{
					UnitSettings settings = ServiceLocator.Current.GetInstance<UnitSettings>();

					Summary result = new Summary();

					result.StartTime = startTime;
					result.EndTime = endTime;

					// Example: a window of 08:00 to 10:00 loads records from 06:59 to 11:01.
					const int DataAlignmentOffsetInMinutes = MaxInterval + 1;
					var timeDelta = new TimeSpan(0, DataAlignmentOffsetInMinutes, 0);
					var dataStart = startTime - timeDelta;
					var dataEnd = endTime + timeDelta;

					result.Channels = new Summary.ChannelSummary[channels.Count];

					for (int ii = 0; ii < channels.Count; ii++)
					{
						var summary = new Summary.ChannelSummary();
						
						result.SummaryType = summaryType;

						summary.DbColumnName = channels[ii].FieldName;
						summary.ChannelTypeId = channels[ii].ChannelType;
						summary.UnitId = channels[ii].DataUnits;
						summary.TotalUnitId = MeasurementUnitManager.GetUnitTypeForTotal(summary.UnitId);

						// With the Rate option, volume increment and energy channels total in the
						// preferred volume display unit, or for reports in _selectedScalingFactor,
						// even at its default of None; otherwise the unit from GetUnitTypeForTotal
						// stays.
						if (settings.DefaultLogChannelUnitOptionType == DefaultLogChannelUnitOptionType.Rate)
						{
							switch (summary.ChannelTypeId)
							{
								case ChannelType.Liquid_Volume_Increment:
								case ChannelType.Flow_Volume_Increment:
								case ChannelType.Instantaneous_Flow_Volume_Increment:
								case ChannelType.Daily_Flow_Volume_Increment:
								case ChannelType.Energy:
								case ChannelType.Energy_Total:
								case ChannelType.Energy_Increment:
									{
										summary.TotalUnitId = settings.PreferredDisplayUnitsForVolume.MeasurementUnitType;
										if (isForReports)
										{
											summary.TotalUnitId = _selectedScalingFactor;
										}
										break;
									}
								default:
									break;
							}
						}

						summary.HasTotal = false;
						switch (summary.ChannelTypeId)
						{
							case ChannelType.Liquid_Volume_Increment:
							case ChannelType.Flow_Volume_Increment:
							case ChannelType.Instantaneous_Flow_Volume_Increment:
							case ChannelType.Daily_Flow_Volume_Increment:
							case ChannelType.Flow_Total:
							case ChannelType.Instantaneous_Flow_Total:
							case ChannelType.Daily_Flow_Total:
							case ChannelType.Liquid_Total:
							case ChannelType.Energy:
							case ChannelType.Energy_Total:
							case ChannelType.Energy_Increment:
								{
									summary.HasTotal = true;
									break;
								}

							default:
								break;
						}
						summary.DataCalcTypeId = summary.ChannelTypeId.GetDataCalcTypeId();

						result.Channels[ii] = summary;
					}

					// Channel summaries are already built here, but a null source still discards
					// them and returns null.
					if (dataSource == null)
					{
						summaryTable = null;
					}
					else
					{
						for (int ii = 0; ii < result.Channels.Length; ii++)
						{
							var chSummary = result.Channels[ii];

							var colName = chSummary.DbColumnName;

							// A source that is already a list is reused; anything else is copied
							// to a new list, once per channel.
							var tblData = dataSource as IList<MeasurementsRecord> ?? dataSource.ToList();

							try
							{
								// Skips a channel when no record inside the inclusive window
								// carries a value for its column, leaving its overall fields null.
								if (
									!(
										tblData.Any(
											record =>
											record.Measurements.ContainsKey(colName) && record.Measurements[colName].HasValue &&
											record.InstrumentTime >= result.StartTime & record.InstrumentTime <= result.EndTime)))
								{
									continue;
								}
							}
							catch
							{
								// An exception while checking skips only this channel instead of
								// failing the whole report.
								continue;
							}

							// A deferred query, so it is enumerated again by every later use: the
							// series, the total sum and each interval subset.
							var dataTable = tblData.Where(record => record.Measurements.ContainsKey(colName) && record.Measurements[colName].HasValue && record.InstrumentTime >= dataStart && record.InstrumentTime <= dataEnd).Select(record => record);
							var timeSeries = new TimeSeries(dataTable, "InstrumentTime", colName, new TimeSpan(0, 60, 0));

							double resultValue;
							DateTime resultTime;

							// The end is pushed one tick later, as for the last interval slot, so
							// a sample stamped exactly at EndTime is included if the series treats
							// its end as exclusive.
							timeSeries.CalculateMinimum(result.StartTime, result.EndTime.AddTicks(1), out resultValue, out resultTime);

							chSummary.OverallMinimum = new Summary.ChannelSummary.ChannelSummaryRecord();
							chSummary.OverallMinimum.TimeStamp = resultTime;
							// Converts from the base unit of the channel type to the channel's
							// display unit.
							chSummary.OverallMinimum.Data = DataConverter.Convert(resultValue, BaseMeasurementUnits.GetBaseMeasurementUnitType(chSummary.ChannelTypeId), chSummary.UnitId);

							timeSeries.CalculateMaximum(result.StartTime, result.EndTime.AddTicks(1), out resultValue, out resultTime);

							chSummary.OverallMaximum = new Summary.ChannelSummary.ChannelSummaryRecord();
							chSummary.OverallMaximum.TimeStamp = resultTime;
							chSummary.OverallMaximum.Data = DataConverter.Convert(resultValue, BaseMeasurementUnits.GetBaseMeasurementUnitType(chSummary.ChannelTypeId), chSummary.UnitId);

							// Uses the unextended end; a NaN result leaves OverallAverage null.
							resultValue = timeSeries.CalculateWeightedAverage(result.StartTime, result.EndTime);
							if (!double.IsNaN(resultValue))
							{
								chSummary.OverallAverage = new Summary.ChannelSummary.ChannelSummaryRecord();
								chSummary.OverallAverage.Data = DataConverter.Convert(resultValue, BaseMeasurementUnits.GetBaseMeasurementUnitType(chSummary.ChannelTypeId), chSummary.UnitId);
							}

							switch (chSummary.ChannelTypeId)
							{
								// Total channels sum their raw readings inside the window and
								// convert from the base unit to UnitId, not TotalUnitId.
								case ChannelType.Flow_Total:
								case ChannelType.Instantaneous_Flow_Total:
								case ChannelType.Daily_Flow_Total:
								case ChannelType.Liquid_Total:
									{
										chSummary.OverallTotal = new Summary.ChannelSummary.ChannelSummaryRecord();
										chSummary.OverallTotal.Data = DataConverter.Convert(
											dataTable.Where(rec => rec.InstrumentTime >= result.StartTime && rec.InstrumentTime <= result.EndTime)
											.Sum(rec1 => rec1.Measurements.ContainsKey(colName) ? rec1.Measurements[colName].Value : 0),
											BaseMeasurementUnits.GetBaseMeasurementUnitType(chSummary.ChannelTypeId),
											chSummary.UnitId);
										break;
									}

								// Increment and energy channels integrate the series over the
								// window and convert from None to TotalUnitId.
								case ChannelType.Liquid_Volume_Increment:
								case ChannelType.Flow_Volume_Increment:
								case ChannelType.Instantaneous_Flow_Volume_Increment:
								case ChannelType.Daily_Flow_Volume_Increment:
								case ChannelType.Energy:
								case ChannelType.Energy_Total:
								case ChannelType.Energy_Increment:
									chSummary.OverallTotal = new Summary.ChannelSummary.ChannelSummaryRecord();
									chSummary.OverallTotal.Data = DataConverter.Convert(timeSeries.Integrate(result.StartTime, result.EndTime), MeasurementUnitType.None, chSummary.TotalUnitId);
									break;

								default:
									break;

							}


							// The list is created here because CalcIntervalSummaries only appends
							// to it.
							if (result.SummaryType != Summary.eSummaryType.None)
							{
								chSummary.IntervalSummaries = new List<Summary.ChannelSummary.IntervalSummary>();
								CalcIntervalSummaries(ref chSummary, dataTable, colName, result.SummaryType, result.StartTime, result.EndTime, timeSeries);
							}
						}

						summaryTable = result;
					}
				}
			}
			catch
			{
				// Any failure outside the per-channel check returns null, never a partial summary.
				summaryTable = null;
			}

			return summaryTable;
		}

		/// <summary>
		/// Walks slots of 60 or 1440 minutes starting at the start time truncated to the hour or to
		/// midnight, clipping each slot to the window. Example, hourly from 08:30 to 10:15: slots
		/// stamped 08:00 (08:30 to 09:00), 09:00 (09:00 to 10:00) and 10:00 (10:00 to 10:15). A
		/// type of None throws.
		/// </summary>
		private static void CalcIntervalSummaries(ref Summary.ChannelSummary chSummary, IEnumerable<MeasurementsRecord> tblRows, string colName, Summary.eSummaryType summaryType, DateTime startTime, DateTime endTime, TimeSeries timeSeries)
		{
			DateTime intervalTime;
			short intervalSpan;

			switch (summaryType)
			{
				case Summary.eSummaryType.Hourly:
					intervalSpan = 60;
					intervalTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, 0, 0);
					break;

				case Summary.eSummaryType.Daily:
					intervalSpan = 60 * 24;
					intervalTime = new DateTime(startTime.Year, startTime.Month, startTime.Day);
					break;

				default:
					throw new InvalidOperationException("Invalid summary type");
			}

			// The second condition lets a zero-length window on a slot boundary still yield one
			// slot; any zero-length window yields exactly one slot.
			while ((intervalTime < endTime) || ((intervalTime == endTime) && (startTime == endTime)))
			{
				var summary = new Summary.ChannelSummary.IntervalSummary();
				summary.TimeStamp = intervalTime;

				var intervalEndTime = intervalTime.AddMinutes(intervalSpan);

				// The slot's TimeStamp keeps the unclipped slot start, while statistics use these
				// clipped bounds.
				var tStart = intervalTime >= startTime ? intervalTime : startTime;
				var tEnd = intervalEndTime <= endTime ? intervalEndTime : endTime;

				// Only the last slot reaches one second past the end, so a record stamped exactly
				// at the end is counted; inner slots leave their boundary time to the next slot.
				var subSet = tblRows.Where(rec => rec.InstrumentTime >= tStart && (tEnd == endTime ? rec.InstrumentTime <= tEnd.AddSeconds(1) : rec.InstrumentTime < tEnd)).Select(rec => rec);

				// An empty slot still gets a row, with null statistics, so each slot appears in
				// order.
				if (subSet.Any())
				{
					double minValue;
					DateTime minTime;
					// Only the slot that ends at endTime gets the extra tick, matching the
					// one-second reach of the subset filter.
					timeSeries.CalculateMinimum(tStart, tEnd == endTime ? tEnd.AddTicks(1) : tEnd, out minValue, out minTime);
					summary.Minimum = new Summary.ChannelSummary.ChannelSummaryRecord();
					summary.Minimum.TimeStamp = minTime;
					summary.Minimum.Data = DataConverter.Convert(minValue, BaseMeasurementUnits.GetBaseMeasurementUnitType(chSummary.ChannelTypeId), chSummary.UnitId);


					double maxValue;
					DateTime maxTime;
					timeSeries.CalculateMaximum(tStart, tEnd == endTime ? tEnd.AddTicks(1) : tEnd, out maxValue, out maxTime);
					summary.Maximum = new Summary.ChannelSummary.ChannelSummaryRecord();
					summary.Maximum.TimeStamp = maxTime;
					summary.Maximum.Data = DataConverter.Convert(maxValue, BaseMeasurementUnits.GetBaseMeasurementUnitType(chSummary.ChannelTypeId), chSummary.UnitId);

					summary.Average = new Summary.ChannelSummary.ChannelSummaryRecord();
					// The average is taken without the extra tick and is stored even when NaN,
					// unlike the overall average.
					summary.Average.Data = DataConverter.Convert(timeSeries.CalculateWeightedAverage(tStart, tEnd), BaseMeasurementUnits.GetBaseMeasurementUnitType(chSummary.ChannelTypeId), chSummary.UnitId);

					switch (chSummary.ChannelTypeId)
					{
						case ChannelType.Flow_Total:
						case ChannelType.Instantaneous_Flow_Total:
						case ChannelType.Daily_Flow_Total:
						case ChannelType.Liquid_Total:

							summary.Total = new Summary.ChannelSummary.ChannelSummaryRecord();
							// Sums the raw readings of the slot's records and converts from Liters
							// to TotalUnitId.
							summary.Total.Data = subSet.Sum(record => record.Measurements[colName].Value);
							summary.Total.Data = DataConverter.Convert(summary.Total.Data, MeasurementUnitType.Liters, chSummary.TotalUnitId);

							break;

						case ChannelType.Liquid_Volume_Increment:
						case ChannelType.Flow_Volume_Increment:
						case ChannelType.Instantaneous_Flow_Volume_Increment:
						case ChannelType.Daily_Flow_Volume_Increment:
						case ChannelType.Energy:
						case ChannelType.Energy_Total:
						case ChannelType.Energy_Increment:
							summary.Total = new Summary.ChannelSummary.ChannelSummaryRecord();
							// Integrates over the clipped slot and converts from None to
							// TotalUnitId, as the overall total does.
							summary.Total.Data = timeSeries.Integrate(tStart, tEnd);
							summary.Total.Data = DataConverter.Convert(summary.Total.Data, MeasurementUnitType.None, chSummary.TotalUnitId);
							break;

						default:
							break;


					}
				}

				// Each slot is appended before moving on, so rows stay in time order.
				chSummary.IntervalSummaries.Add(summary);
				intervalTime = intervalTime.AddMinutes(intervalSpan);
			}
		}
	}
}
