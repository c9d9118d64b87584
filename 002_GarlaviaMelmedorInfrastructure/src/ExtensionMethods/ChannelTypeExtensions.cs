/*
 * Turns a ChannelType value into what the rest of the program needs to show and process that
 * channel. It gives a full and a short display name read from string properties on Resources, the
 * units a channel may be shown in, its base unit, how its samples are combined (DataCalcTypeId),
 * and whether it is a rain channel. Every member is a static extension method with no fields, so
 * results depend only on the enum value passed in and on the Resources, Unit and
 * BaseMeasurementUnits members they read. GetAvailableUnits builds on GetUnitList, while
 * GetBaseUnit hands its whole decision to BaseMeasurementUnits. The name switches, the unit switch
 * and the calc-type switch each list channel types on their own, so a new enum member needs a case
 * in each one to get a real name and units.
 */
using System.Collections.Generic;
using System.Linq;
using Garlavia.Melmedor.DataModel;
using Garlavia.Melmedor.DataModel.Converters;
using static Garlavia.Melmedor.Infrastructure.Data.DataCalcTypes;
using Garlavia.Melmedor.Infrastructure.Units;
using Garlavia.Melmedor.Infrastructure.Properties;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
  /// <summary>
  /// Static holder for the ChannelType extensions; it keeps no state, so its methods can be called
  /// in any order and none of them needs another to run first.
  /// </summary>
  public static class ChannelTypeExtensions
  {
    /// <summary>
    /// Picks the long display name by returning one Resources property per enum member, so each
    /// channel has its own resource key. Any value not matched by a case goes to the default branch
    /// and gets the Invalid string instead of throwing. That includes ChannelType.None, which has
    /// no case here, and any integer cast to ChannelType that has no named member. GetShortName
    /// lists the same members in the same order, so adding a channel means adding a case in both
    /// methods.
    /// </summary>
    public static string GetFullName(this ChannelType e)
    {
      // Channels come in numbered families of four (Level1 to Level4, Flow1 to Flow4 and so on),
      // in lettered pairs (LevelA, LevelB) and as single members. Each member maps to its own
      // resource key, so renaming a family means renaming four or two keys, not one.
      switch (e)
      {
        // ServerTime and InstrumentTime are two separate time channels with separate names.
        // GetUnitList gives both an empty unit list, and GetDataCalcTypeId gives both
        // DataCalcTypeId.None, so neither is averaged or summed.
        case ChannelType.ServerTime:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ServerTimeFullName;
        case ChannelType.InstrumentTime:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InstrumentTimeFullName;
        // PowerSupply and MemoryBattery are the only members that GetUnitList maps to Voltage,
        // where Voltage is their single unit.
        case ChannelType.PowerSupply:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PowerSupplyFullName;
        case ChannelType.MemoryBattery:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MemoryBatteryFullName;
        // The two modem channels get names here but have no case in GetUnitList. Their unit list
        // is therefore empty, GetAvailableUnits returns an empty list for them, and
        // GetDataCalcTypeId falls through to Average.
        case ChannelType.ModemSignalStrength:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalStrengthFullName;
        case ChannelType.ModemSignalQuality:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalQualityFullName;
        // Level1 to Level4 share one length list in GetUnitList with the surcharge level,
        // distance, raw level, lettered level and internal level channels. That list is MM, CM,
        // IN, FT and M, in that order.
        case ChannelType.Level1:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level1FullName;
        case ChannelType.Level2:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level2FullName;
        case ChannelType.Level3:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level3FullName;
        case ChannelType.Level4:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level4FullName;
        // Velocity1 to Velocity4 get MPS and FPS from GetUnitList. Surcharge, surface, mean,
        // point, raw, lettered and internal velocity channels share that same list.
        case ChannelType.Velocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity1FullName;
        case ChannelType.Velocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity2FullName;
        case ChannelType.Velocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity3FullName;
        case ChannelType.Velocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity4FullName;
        // Flow1 to Flow4 belong to the largest unit group in GetUnitList. Together with FlowA,
        // FlowB and InternalFlow, they map to the same nineteen unit types.
        case ChannelType.Flow1:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1FullName;
        case ChannelType.Flow2:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow2FullName;
        case ChannelType.Flow3:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow3FullName;
        case ChannelType.Flow4:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow4FullName;
        // The numbered temperature channels get Celsius and Fahrenheit from GetUnitList. Other
        // temperature members only get those units if they are listed in that group by name.
        case ChannelType.Temperature1:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature1FullName;
        case ChannelType.Temperature2:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature2FullName;
        case ChannelType.Temperature3:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature3FullName;
        case ChannelType.Temperature4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature4FullName;
        // The surcharge level channels have their own names but are treated as plain lengths for
        // units, so they offer the same five choices as Level1.
        case ChannelType.SurchargeLevel1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel1FullName;
        case ChannelType.SurchargeLevel2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel2FullName;
        case ChannelType.SurchargeLevel3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel3FullName;
        case ChannelType.SurchargeLevel4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel4FullName;
        // The surcharge velocity channels take the two velocity units. Their names are kept apart
        // from Velocity1 to Velocity4 so that a display can tell them apart.
        case ChannelType.SurchargeVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity1FullName;
        case ChannelType.SurchargeVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity2FullName;
        case ChannelType.SurchargeVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity3FullName;
        case ChannelType.SurchargeVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity4FullName;
        // The surface velocity channels have separate name keys but the same MPS and FPS unit list
        // as the other velocity families.
        case ChannelType.SurfaceVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity1FullName;
        case ChannelType.SurfaceVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity2FullName;
        case ChannelType.SurfaceVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity3FullName;
        case ChannelType.SurfaceVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity4FullName;
        // The mean velocity channels follow the same pattern as the surface ones: own names,
        // shared velocity units.
        case ChannelType.MeanVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity1FullName;
        case ChannelType.MeanVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity2FullName;
        case ChannelType.MeanVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity3FullName;
        case ChannelType.MeanVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity4FullName;
        // Conductivity1 to Conductivity4 have names but no case in GetUnitList, so they have no
        // selectable units and GetAvailableUnits returns an empty list.
        case ChannelType.Conductivity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity1FullName;
        case ChannelType.Conductivity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity2FullName;
        case ChannelType.Conductivity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity3FullName;
        case ChannelType.Conductivity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity4FullName;
        // The distance channels are grouped with level in GetUnitList, so a distance is offered in
        // MM, CM, IN, FT or M, just like a level.
        case ChannelType.Distance1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance1FullName;
        case ChannelType.Distance2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance2FullName;
        case ChannelType.Distance3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance3FullName;
        case ChannelType.Distance4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance4FullName;
        // The minimum distance channels also use the length list. Having separate keys lets the
        // display name say which statistic is shown.
        case ChannelType.MinimumDistance1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance1FullName;
        case ChannelType.MinimumDistance2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance2FullName;
        case ChannelType.MinimumDistance3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance3FullName;
        case ChannelType.MinimumDistance4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance4FullName;
        // The maximum distance channels mirror the minimum ones: their own names and the shared
        // length units.
        case ChannelType.MaximumDistance1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance1FullName;
        case ChannelType.MaximumDistance2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance2FullName;
        case ChannelType.MaximumDistance3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance3FullName;
        case ChannelType.MaximumDistance4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance4FullName;
        // The distance reading count channels are counts, not lengths. In GetUnitList they map to
        // Count alone, together with Bins1 to Bins4.
        case ChannelType.DistanceReadingCount1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount1FullName;
        case ChannelType.DistanceReadingCount2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount2FullName;
        case ChannelType.DistanceReadingCount3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount3FullName;
        case ChannelType.DistanceReadingCount4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount4FullName;
        // NOS1 to NOS4 get names but no units, so GetAvailableUnits returns an empty list and
        // GetDataCalcTypeId gives Average.
        case ChannelType.NOS1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS1FullName;
        case ChannelType.NOS2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS2FullName;
        case ChannelType.NOS3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS3FullName;
        case ChannelType.NOS4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS4FullName;
        // PMR1 to PMR4 behave like NOS1 to NOS4: named, with no units, and averaged.
        case ChannelType.PMR1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR1FullName;
        case ChannelType.PMR2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR2FullName;
        case ChannelType.PMR3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR3FullName;
        case ChannelType.PMR4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR4FullName;
        // Rain1 to Rain4 are the only members for which IsRain is true and GetDataCalcTypeId
        // returns Cummulative. Their unit list is MM, IN and FT, which leaves out CM and M from
        // the level list.
        case ChannelType.Rain1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain1FullName;
        case ChannelType.Rain2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain2FullName;
        case ChannelType.Rain3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain3FullName;
        case ChannelType.Rain4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain4FullName;
        // PH1 to PH4 have no case in GetUnitList, so they carry no units. Their resource keys are
        // also used by the RawpH members further down.
        case ChannelType.PH1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1FullName;
        case ChannelType.PH2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH2FullName;
        case ChannelType.PH3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH3FullName;
        case ChannelType.PH4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH4FullName;
        // ProcessTemperature is not in the temperature group of GetUnitList, so unlike
        // Temperature1 it gets an empty unit list rather than Celsius and Fahrenheit.
        case ChannelType.ProcessTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ProcessTemperatureFullName;
        // Input1 to Input7 form a family of seven rather than four. None of them has units in
        // GetUnitList.
        case ChannelType.Input1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input1FullName;
        case ChannelType.Input2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input2FullName;
        case ChannelType.Input3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input3FullName;
        case ChannelType.Input4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input4FullName;
        case ChannelType.Input5:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input5FullName;
        case ChannelType.Input6:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input6FullName;
        case ChannelType.Input7:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input7FullName;
        // OxidationReductionPotential has a name but no units and is averaged, like the other
        // channels that GetUnitList does not list.
        case ChannelType.OxidationReductionPotential:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_OxidationReductionPotentialFullName;
        // RefrigeratorTemperature, DissolvedOxygenTemperature and ConductivityTemperature are all
        // in the temperature group of GetUnitList, so each one offers Celsius and Fahrenheit.
        case ChannelType.RefrigeratorTemperature:  
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RefrigeratorTemperatureFullName;
        // DissolvedOxygen itself has no unit case, while its temperature channel just below does.
        case ChannelType.DissolvedOxygen:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenFullName;
        case ChannelType.DissolvedOxygenTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenTemperatureFullName;
        case ChannelType.ConductivityTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ConductivityTemperatureFullName;
        // Gain1 to Gain4 have names only. They get an empty unit list and are averaged by
        // GetDataCalcTypeId.
        case ChannelType.Gain1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain1FullName;
        case ChannelType.Gain2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain2FullName;
        case ChannelType.Gain3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain3FullName;
        case ChannelType.Gain4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain4FullName;
        // The measurement flag channels have names only. GetDataCalcTypeId still returns Average
        // for them, because only rain and the time and None members are handled separately there.
        case ChannelType.MeasurementFlag1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag1FullName;
        case ChannelType.MeasurementFlag2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag2FullName;
        case ChannelType.MeasurementFlag3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag3FullName;
        case ChannelType.MeasurementFlag4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag4FullName;
        // The point velocity channels use the shared velocity units MPS and FPS.
        case ChannelType.PointVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity1FullName;
        case ChannelType.PointVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity2FullName;
        case ChannelType.PointVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity3FullName;
        case ChannelType.PointVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity4FullName;
        // The raw level channels have their own names but use the same five length units as the
        // processed Level1 to Level4.
        case ChannelType.RawLevel1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel1FullName;
        case ChannelType.RawLevel2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel2FullName;
        case ChannelType.RawLevel3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel3FullName;
        case ChannelType.RawLevel4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel4FullName;
        // RawpH1 to RawpH4 return the PH1 to PH4 full-name keys, not keys of their own. A raw pH
        // channel and the pH channel with the same number therefore show identical text, and
        // GetShortName does the same with the PH short-name keys.
        case ChannelType.RawpH1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1FullName;
        case ChannelType.RawpH2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH2FullName;
        case ChannelType.RawpH3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH3FullName;
        case ChannelType.RawpH4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH4FullName;
        // The InputChannel members run from A1 to G4, seven letters with four numbers each, so 28
        // members. Each has its own key, and none has units in GetUnitList.
        case ChannelType.InputChannelA1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA1FullName;
        case ChannelType.InputChannelA2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA2FullName;
        case ChannelType.InputChannelA3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA3FullName;
        case ChannelType.InputChannelA4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA4FullName;
        case ChannelType.InputChannelB1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB1FullName;
        case ChannelType.InputChannelB2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB2FullName;
        case ChannelType.InputChannelB3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB3FullName;
        case ChannelType.InputChannelB4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB4FullName;
        case ChannelType.InputChannelC1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC1FullName;
        case ChannelType.InputChannelC2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC2FullName;
        case ChannelType.InputChannelC3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC3FullName;
        case ChannelType.InputChannelC4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC4FullName;
        case ChannelType.InputChannelD1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD1FullName;
        case ChannelType.InputChannelD2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD2FullName;
        case ChannelType.InputChannelD3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD3FullName;
        case ChannelType.InputChannelD4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD4FullName;
        case ChannelType.InputChannelE1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE1FullName;
        case ChannelType.InputChannelE2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE2FullName;
        case ChannelType.InputChannelE3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE3FullName;
        case ChannelType.InputChannelE4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE4FullName;
        case ChannelType.InputChannelF1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF1FullName;
        case ChannelType.InputChannelF2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF2FullName;
        case ChannelType.InputChannelF3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF3FullName;
        case ChannelType.InputChannelF4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF4FullName;
        case ChannelType.InputChannelG1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG1FullName;
        case ChannelType.InputChannelG2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG2FullName;
        case ChannelType.InputChannelG3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG3FullName;
        case ChannelType.InputChannelG4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG4FullName;
        // Power9xx1 to Power9xx4 get names but, unlike PowerSupply, are not mapped to Voltage in
        // GetUnitList, so they have no units.
        case ChannelType.Power9xx1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx1FullName;
        case ChannelType.Power9xx2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx2FullName;
        case ChannelType.Power9xx3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx3FullName;
        case ChannelType.Power9xx4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx4FullName;
        // The raw velocity channels are in the velocity group of GetUnitList, so they are offered
        // in MPS or FPS.
        case ChannelType.RawVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity1FullName;
        case ChannelType.RawVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity2FullName;
        case ChannelType.RawVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity3FullName;
        case ChannelType.RawVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity4FullName;
        // BestScale1 to BestScale4 have names only: no units, and averaged.
        case ChannelType.BestScale1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale1FullName;
        case ChannelType.BestScale2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale2FullName;
        case ChannelType.BestScale3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale3FullName;
        case ChannelType.BestScale4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale4FullName;
        // Quality1 to Quality4 are treated like BestScale: named, with an empty unit list.
        case ChannelType.Quality1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality1FullName;
        case ChannelType.Quality2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality2FullName;
        case ChannelType.Quality3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality3FullName;
        case ChannelType.Quality4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality4FullName;
        // CabinetTemperature is listed with the temperatures in GetUnitList, so it offers Celsius
        // and Fahrenheit.
        case ChannelType.CabinetTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_CabinetTemperatureFullName;
        // Bins1 to Bins4 share the single Count unit with the distance reading count channels.
        case ChannelType.Bins1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins1FullName;
        case ChannelType.Bins2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins2FullName;
        case ChannelType.Bins3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins3FullName;
        case ChannelType.Bins4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins4FullName;
        // The lettered channels come in pairs, A and B, for level, velocity, flow, temperature and
        // PHOrp. Each lettered pair except PHOrp gets the same unit list as its numbered family.
        case ChannelType.LevelA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelAFullName;
        case ChannelType.LevelB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelBFullName;
        case ChannelType.VelocityA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityAFullName;
        case ChannelType.VelocityB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityBFullName;
        case ChannelType.FlowA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowAFullName;
        case ChannelType.FlowB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowBFullName;
        case ChannelType.TemperatureA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureAFullName;
        case ChannelType.TemperatureB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureBFullName;
        // PHOrpA and PHOrpB have explicit empty cases in GetUnitList, which give the same empty
        // list as having no case at all.
        case ChannelType.PHOrpA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpAFullName;
        case ChannelType.PHOrpB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpBFullName;
        // Of the internal channels, InternalFlow, InternalLevel, InternalVelocity and
        // InternalTemperature have unit lists. InternalpH and InternalVolume have none.
        case ChannelType.InternalFlow:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalFlowFullName;
        case ChannelType.InternalLevel:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalLevelFullName;
        case ChannelType.InternalVelocity:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVelocityFullName;
        case ChannelType.InternalTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalTemperatureFullName;
        case ChannelType.InternalpH:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalpHFullName;
        case ChannelType.InternalVolume:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVolumeFullName;
        // This branch is the fallback for None, for any member added to the enum later without a
        // case here, and for out-of-range integer values. Callers get a displayable string rather
        // than null or an exception.
        default:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Invalid;
      }
    }

    /// <summary>
    /// Returns the abbreviated display name using the same case list as GetFullName, swapping each
    /// FullName key for the matching ShortName key. Unmatched values, None among them, return the
    /// same Invalid string that GetFullName uses, so neither name method tells an unknown channel
    /// apart from another one.
    /// </summary>
    public static string GetShortName(this ChannelType e)
    {
      // The cases follow the same order as in GetFullName, which makes it easier to check, line by
      // line, that both switches cover the same members.
      switch (e)
      {
        // The two time channels have short names like any other channel, even though they have no
        // units and no calc type.
        case ChannelType.ServerTime:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ServerTimeShortName;
        case ChannelType.InstrumentTime:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InstrumentTimeShortName;
        case ChannelType.PowerSupply:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PowerSupplyShortName;
        case ChannelType.MemoryBattery:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MemoryBatteryShortName;
        case ChannelType.ModemSignalStrength:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalStrengthShortName;
        case ChannelType.ModemSignalQuality:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ModemSignalQualityShortName;
        // Level1 to Level4 each have their own short key. The numbering appears in the key name
        // rather than being added to a shared string, so each number's text is defined on its own.
        case ChannelType.Level1:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level1ShortName;
        case ChannelType.Level2:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level2ShortName;
        case ChannelType.Level3:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level3ShortName;
        case ChannelType.Level4:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Level4ShortName;
        // The velocity short names follow the same one-key-per-member pattern.
        case ChannelType.Velocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity1ShortName;
        case ChannelType.Velocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity2ShortName;
        case ChannelType.Velocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity3ShortName;
        case ChannelType.Velocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Velocity4ShortName;
        // Flow short names. Nothing here adds the unit to the name, so any unit label is built
        // somewhere else.
        case ChannelType.Flow1:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow1ShortName;
        case ChannelType.Flow2:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow2ShortName;
        case ChannelType.Flow3:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow3ShortName;
        case ChannelType.Flow4:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Flow4ShortName;
        case ChannelType.Temperature1:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature1ShortName;
        case ChannelType.Temperature2:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature2ShortName;
        case ChannelType.Temperature3:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature3ShortName;
        case ChannelType.Temperature4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Temperature4ShortName;
        // The surcharge families have short keys separate from the plain level and velocity ones,
        // so their short text can differ too.
        case ChannelType.SurchargeLevel1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel1ShortName;
        case ChannelType.SurchargeLevel2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel2ShortName;
        case ChannelType.SurchargeLevel3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel3ShortName;
        case ChannelType.SurchargeLevel4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeLevel4ShortName;
        case ChannelType.SurchargeVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity1ShortName;
        case ChannelType.SurchargeVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity2ShortName;
        case ChannelType.SurchargeVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity3ShortName;
        case ChannelType.SurchargeVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurchargeVelocity4ShortName;
        case ChannelType.SurfaceVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity1ShortName;
        case ChannelType.SurfaceVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity2ShortName;
        case ChannelType.SurfaceVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity3ShortName;
        case ChannelType.SurfaceVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_SurfaceVelocity4ShortName;
        case ChannelType.MeanVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity1ShortName;
        case ChannelType.MeanVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity2ShortName;
        case ChannelType.MeanVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity3ShortName;
        case ChannelType.MeanVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeanVelocity4ShortName;
        case ChannelType.Conductivity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity1ShortName;
        case ChannelType.Conductivity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity2ShortName;
        case ChannelType.Conductivity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity3ShortName;
        case ChannelType.Conductivity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Conductivity4ShortName;
        // The distance family and its minimum, maximum and reading count variants each have their
        // own short name, so there are sixteen keys for the four families.
        case ChannelType.Distance1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance1ShortName;
        case ChannelType.Distance2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance2ShortName;
        case ChannelType.Distance3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance3ShortName;
        case ChannelType.Distance4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Distance4ShortName;
        case ChannelType.MinimumDistance1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance1ShortName;
        case ChannelType.MinimumDistance2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance2ShortName;
        case ChannelType.MinimumDistance3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance3ShortName;
        case ChannelType.MinimumDistance4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MinimumDistance4ShortName;
        case ChannelType.MaximumDistance1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance1ShortName;
        case ChannelType.MaximumDistance2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance2ShortName;
        case ChannelType.MaximumDistance3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance3ShortName;
        case ChannelType.MaximumDistance4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MaximumDistance4ShortName;
        case ChannelType.DistanceReadingCount1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount1ShortName;
        case ChannelType.DistanceReadingCount2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount2ShortName;
        case ChannelType.DistanceReadingCount3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount3ShortName;
        case ChannelType.DistanceReadingCount4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DistanceReadingCount4ShortName;
        // NOS and PMR short names are resource keys like the others. The names are used as they
        // stand here.
        case ChannelType.NOS1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS1ShortName;
        case ChannelType.NOS2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS2ShortName;
        case ChannelType.NOS3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS3ShortName;
        case ChannelType.NOS4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_NOS4ShortName;
        case ChannelType.PMR1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR1ShortName;
        case ChannelType.PMR2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR2ShortName;
        case ChannelType.PMR3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR3ShortName;
        case ChannelType.PMR4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PMR4ShortName;
        // The rain short names are plain lookups. Rain is treated differently only in GetUnitList,
        // GetDataCalcTypeId and IsRain.
        case ChannelType.Rain1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain1ShortName;
        case ChannelType.Rain2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain2ShortName;
        case ChannelType.Rain3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain3ShortName;
        case ChannelType.Rain4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Rain4ShortName;
        case ChannelType.PH1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1ShortName;
        case ChannelType.PH2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH2ShortName;
        case ChannelType.PH3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH3ShortName;
        case ChannelType.PH4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH4ShortName;
        case ChannelType.ProcessTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ProcessTemperatureShortName;
        // Input1 to Input7 short names. The family has seven members, so there are seven keys and
        // not four.
        case ChannelType.Input1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input1ShortName;
        case ChannelType.Input2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input2ShortName;
        case ChannelType.Input3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input3ShortName;
        case ChannelType.Input4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input4ShortName;
        case ChannelType.Input5:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input5ShortName;
        case ChannelType.Input6:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input6ShortName;
        case ChannelType.Input7:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Input7ShortName;
        case ChannelType.OxidationReductionPotential:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_OxidationReductionPotentialShortName;
        case ChannelType.RefrigeratorTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RefrigeratorTemperatureShortName;
        case ChannelType.DissolvedOxygen:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenShortName;
        case ChannelType.DissolvedOxygenTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_DissolvedOxygenTemperatureShortName;
        case ChannelType.ConductivityTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_ConductivityTemperatureShortName;
        // The gain and measurement flag families each have four short keys, with no units and no
        // special calc type.
        case ChannelType.Gain1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain1ShortName;
        case ChannelType.Gain2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain2ShortName;
        case ChannelType.Gain3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain3ShortName;
        case ChannelType.Gain4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Gain4ShortName;
        case ChannelType.MeasurementFlag1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag1ShortName;
        case ChannelType.MeasurementFlag2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag2ShortName;
        case ChannelType.MeasurementFlag3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag3ShortName;
        case ChannelType.MeasurementFlag4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_MeasurementFlag4ShortName;
        case ChannelType.PointVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity1ShortName;
        case ChannelType.PointVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity2ShortName;
        case ChannelType.PointVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity3ShortName;
        case ChannelType.PointVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PointVelocity4ShortName;
        case ChannelType.RawLevel1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel1ShortName;
        case ChannelType.RawLevel2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel2ShortName;
        case ChannelType.RawLevel3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel3ShortName;
        case ChannelType.RawLevel4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawLevel4ShortName;
        // As in GetFullName, RawpH1 to RawpH4 reuse the PH1 to PH4 short-name keys. Abbreviated
        // labels for raw and plain pH with the same number are therefore identical.
        case ChannelType.RawpH1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH1ShortName;
        case ChannelType.RawpH2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH2ShortName;
        case ChannelType.RawpH3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH3ShortName;
        case ChannelType.RawpH4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PH4ShortName;
        // The InputChannel short names cover the same 28 members, A1 to G4, as the full names.
        case ChannelType.InputChannelA1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA1ShortName;
        case ChannelType.InputChannelA2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA2ShortName;
        case ChannelType.InputChannelA3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA3ShortName;
        case ChannelType.InputChannelA4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelA4ShortName;
        case ChannelType.InputChannelB1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB1ShortName;
        case ChannelType.InputChannelB2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB2ShortName;
        case ChannelType.InputChannelB3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB3ShortName;
        case ChannelType.InputChannelB4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelB4ShortName;
        case ChannelType.InputChannelC1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC1ShortName;
        case ChannelType.InputChannelC2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC2ShortName;
        case ChannelType.InputChannelC3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC3ShortName;
        case ChannelType.InputChannelC4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelC4ShortName;
        case ChannelType.InputChannelD1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD1ShortName;
        case ChannelType.InputChannelD2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD2ShortName;
        case ChannelType.InputChannelD3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD3ShortName;
        case ChannelType.InputChannelD4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelD4ShortName;
        case ChannelType.InputChannelE1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE1ShortName;
        case ChannelType.InputChannelE2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE2ShortName;
        case ChannelType.InputChannelE3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE3ShortName;
        case ChannelType.InputChannelE4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelE4ShortName;
        case ChannelType.InputChannelF1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF1ShortName;
        case ChannelType.InputChannelF2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF2ShortName;
        case ChannelType.InputChannelF3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF3ShortName;
        case ChannelType.InputChannelF4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelF4ShortName;
        case ChannelType.InputChannelG1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG1ShortName;
        case ChannelType.InputChannelG2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG2ShortName;
        case ChannelType.InputChannelG3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG3ShortName;
        case ChannelType.InputChannelG4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InputChannelG4ShortName;
        // The Power9xx short names are separate keys, even though the members share no units with
        // PowerSupply.
        case ChannelType.Power9xx1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx1ShortName;
        case ChannelType.Power9xx2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx2ShortName;
        case ChannelType.Power9xx3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx3ShortName;
        case ChannelType.Power9xx4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Power9xx4ShortName;
        case ChannelType.RawVelocity1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity1ShortName;
        case ChannelType.RawVelocity2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity2ShortName;
        case ChannelType.RawVelocity3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity3ShortName;
        case ChannelType.RawVelocity4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_RawVelocity4ShortName;
        case ChannelType.BestScale1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale1ShortName;
        case ChannelType.BestScale2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale2ShortName;
        case ChannelType.BestScale3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale3ShortName;
        case ChannelType.BestScale4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_BestScale4ShortName;
        case ChannelType.Quality1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality1ShortName;
        case ChannelType.Quality2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality2ShortName;
        case ChannelType.Quality3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality3ShortName;
        case ChannelType.Quality4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Quality4ShortName;
        case ChannelType.CabinetTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_CabinetTemperatureShortName;
        // The Bins short names. These channels use the Count unit in GetUnitList.
        case ChannelType.Bins1:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins1ShortName;
        case ChannelType.Bins2:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins2ShortName;
        case ChannelType.Bins3:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins3ShortName;
        case ChannelType.Bins4:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Bins4ShortName;
        // The lettered and internal channels close the list in the same order as in GetFullName.
        case ChannelType.LevelA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelAShortName;
        case ChannelType.LevelB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_LevelBShortName;
        case ChannelType.VelocityA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityAShortName;
        case ChannelType.VelocityB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_VelocityBShortName;
        case ChannelType.FlowA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowAShortName;
        case ChannelType.FlowB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_FlowBShortName;
        case ChannelType.TemperatureA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureAShortName;
        case ChannelType.TemperatureB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_TemperatureBShortName;
        case ChannelType.PHOrpA:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpAShortName;
        case ChannelType.PHOrpB:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_PHOrpBShortName;
        case ChannelType.InternalFlow:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalFlowShortName;
        case ChannelType.InternalLevel:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalLevelShortName;
        case ChannelType.InternalVelocity:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVelocityShortName;
        case ChannelType.InternalTemperature:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalTemperatureShortName;
        case ChannelType.InternalpH:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalpHShortName;
        case ChannelType.InternalVolume:
            return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_InternalVolumeShortName;
        // Same fallback as in GetFullName: any unmatched value returns the Invalid string rather
        // than throwing.
        default:
          return Resources.Infrastructure_ExtensionMethods_ChannelTypeExtensions_Invalid;
      }
    }

    /// <summary>
    /// Turns the unit types from GetUnitList into Unit objects by looking each one up in
    /// Unit.UnitsByType. The order is kept, so for Level1 the result holds the units for MM, CM,
    /// IN, FT and M in that order. For a channel with an empty unit list, such as PH1 or
    /// ServerTime, the result is an empty list, never null.
    /// </summary>
    public static List<Unit> GetAvailableUnits(this ChannelType chanTypeId)
    {
        // Each lookup uses the indexer rather than a try-get. Every unit type that GetUnitList can
        // return therefore has to be present in Unit.UnitsByType. ToList runs the lookups now, so
        // any failure shows up at this call and not later during enumeration.
        return GetUnitList(chanTypeId).Select(item => Unit.UnitsByType[item]).ToList();
    }

    /// <summary>
    /// Builds the unit choices for a channel as a new list on every call, so a caller can change
    /// the list it gets without affecting other callers. The order of the Add calls is the order
    /// callers see. Any channel type without a case here falls out of the switch and gets an empty
    /// list rather than null.
    /// </summary>
    public static List<MeasurementUnitType> GetUnitList(this ChannelType chanTypeId)
    {
        // The list starts empty. Each case only adds to it, so a channel with no case ends up with
        // zero units.
        var unitList = new List<MeasurementUnitType>();

        // There is no default case. Types that are not listed skip every case and return the empty
        // list created above.
        switch (chanTypeId)
        {
            // The two supply channels share Voltage as their single unit. Power9xx1 to Power9xx4
            // are not in this group.
            case ChannelType.PowerSupply:
            case ChannelType.MemoryBattery:
                unitList.Add(MeasurementUnitType.Voltage);
                break;

            // All seven flow members, numbered, lettered and internal, get the same nineteen unit
            // types in the same order.
            case ChannelType.Flow1:
            case ChannelType.Flow2:
            case ChannelType.Flow3:
            case ChannelType.Flow4:
            case ChannelType.FlowA:
            case ChannelType.FlowB:
            case ChannelType.InternalFlow:
                // For flow channels, Ls is added first, so it is the first entry in this list and
                // the first Unit returned by GetAvailableUnits.
                unitList.Add(MeasurementUnitType.Ls);
                unitList.Add(MeasurementUnitType.CMS);
                unitList.Add(MeasurementUnitType.MGD);
                unitList.Add(MeasurementUnitType.LPM);
                unitList.Add(MeasurementUnitType.CMH);
                unitList.Add(MeasurementUnitType.GPM);
                unitList.Add(MeasurementUnitType.CFS);
                unitList.Add(MeasurementUnitType.CFM);
                unitList.Add(MeasurementUnitType.MLD);
                unitList.Add(MeasurementUnitType.CFD);
                unitList.Add(MeasurementUnitType.ML);
                unitList.Add(MeasurementUnitType.HL);
                unitList.Add(MeasurementUnitType.GAL);
                unitList.Add(MeasurementUnitType.CF);
                unitList.Add(MeasurementUnitType.IGL);
                unitList.Add(MeasurementUnitType.CMD);
                unitList.Add(MeasurementUnitType.CBM);
                unitList.Add(MeasurementUnitType.AF);
                unitList.Add(MeasurementUnitType.IGD);
                break;

            // This group gathers every velocity variant: numbered, surcharge, surface, mean,
            // point, raw, lettered and internal. That makes 27 case labels.
            case ChannelType.Velocity1:
            case ChannelType.Velocity2:
            case ChannelType.Velocity3:
            case ChannelType.Velocity4:
            case ChannelType.SurchargeVelocity1:
            case ChannelType.SurchargeVelocity2:
            case ChannelType.SurchargeVelocity3:
            case ChannelType.SurchargeVelocity4:
            case ChannelType.SurfaceVelocity1:
            case ChannelType.SurfaceVelocity2:
            case ChannelType.SurfaceVelocity3:
            case ChannelType.SurfaceVelocity4:
            case ChannelType.MeanVelocity1:
            case ChannelType.MeanVelocity2:
            case ChannelType.MeanVelocity3:
            case ChannelType.MeanVelocity4:
            case ChannelType.PointVelocity1:
            case ChannelType.PointVelocity2:
            case ChannelType.PointVelocity3:
            case ChannelType.PointVelocity4:
            case ChannelType.RawVelocity1:
            case ChannelType.RawVelocity2:
            case ChannelType.RawVelocity3:
            case ChannelType.RawVelocity4:
            case ChannelType.VelocityA:
            case ChannelType.VelocityB:
            case ChannelType.InternalVelocity:
                // MPS is added before FPS, so for every velocity channel the first entry is MPS.
                unitList.Add(MeasurementUnitType.MPS);
                unitList.Add(MeasurementUnitType.FPS);
                break;

            // Level, surcharge level, distance, minimum and maximum distance, raw level, the
            // lettered levels and InternalLevel are all treated as lengths here.
            case ChannelType.Level1:
            case ChannelType.Level2:
            case ChannelType.Level3:
            case ChannelType.Level4:
            case ChannelType.SurchargeLevel1:
            case ChannelType.SurchargeLevel2:
            case ChannelType.SurchargeLevel3:
            case ChannelType.SurchargeLevel4:
            case ChannelType.Distance1:
            case ChannelType.Distance2:
            case ChannelType.Distance3:
            case ChannelType.Distance4:
            case ChannelType.MinimumDistance1:
            case ChannelType.MinimumDistance2:
            case ChannelType.MinimumDistance3:
            case ChannelType.MinimumDistance4:
            case ChannelType.MaximumDistance1:
            case ChannelType.MaximumDistance2:
            case ChannelType.MaximumDistance3:
            case ChannelType.MaximumDistance4:
            case ChannelType.RawLevel1:
            case ChannelType.RawLevel2:
            case ChannelType.RawLevel3:
            case ChannelType.RawLevel4:
            case ChannelType.LevelA:
            case ChannelType.LevelB:
            case ChannelType.InternalLevel:
                // The length units are added from smallest to largest metric unit first and then
                // the imperial ones: MM, CM, IN, FT, then M last.
                unitList.Add(MeasurementUnitType.MM);
                unitList.Add(MeasurementUnitType.CM);
                unitList.Add(MeasurementUnitType.IN);
                unitList.Add(MeasurementUnitType.FT);
                unitList.Add(MeasurementUnitType.M);
                break;

            // Reading counts and bins are unitless tallies, so Count is their only entry.
            case ChannelType.DistanceReadingCount1:
            case ChannelType.DistanceReadingCount2:
            case ChannelType.DistanceReadingCount3:
            case ChannelType.DistanceReadingCount4:
            case ChannelType.Bins1:
            case ChannelType.Bins2:
            case ChannelType.Bins3:
            case ChannelType.Bins4:
                unitList.Add(MeasurementUnitType.Count);
                break;

            // This group lists every temperature member by name. ProcessTemperature is the only
            // temperature-named member left out, and it gets an empty list.
            case ChannelType.Temperature1:
            case ChannelType.Temperature2:
            case ChannelType.Temperature3:
            case ChannelType.Temperature4:
            case ChannelType.RefrigeratorTemperature:
            case ChannelType.DissolvedOxygenTemperature:
            case ChannelType.ConductivityTemperature:
            case ChannelType.CabinetTemperature:
            case ChannelType.TemperatureA:
            case ChannelType.TemperatureB:
            case ChannelType.InternalTemperature:
                // Celsius comes first and Fahrenheit second for every channel in this group.
                unitList.Add(MeasurementUnitType.Celsius);
                unitList.Add(MeasurementUnitType.Fahrenheit);
                break;

            // Rain has its own group rather than sharing the length group. It offers MM, IN and
            // FT, three of the five units that the length group offers.
            case ChannelType.Rain1:
            case ChannelType.Rain2:
            case ChannelType.Rain3:
            case ChannelType.Rain4:
                // The order is MM, then IN, then FT, so for a rain channel MM is the first entry.
                unitList.Add(MeasurementUnitType.MM);
                unitList.Add(MeasurementUnitType.IN);
                unitList.Add(MeasurementUnitType.FT);
                break;

            // The explicit empty cases for None, the two time channels and PHOrpA and PHOrpB
            // return the same empty list that an unlisted type gets. They do not change the
            // result.
            case ChannelType.None:
                break;

            case ChannelType.ServerTime:
                break;

            case ChannelType.InstrumentTime:
                break;

            case ChannelType.PHOrpA:
                break;

            case ChannelType.PHOrpB:
                break;
        }

        // The list is returned as is and may be empty. GetAvailableUnits maps it element by
        // element.
        return unitList;
    }

    /// <summary>
    /// Returns the base unit for a channel by passing it straight to BaseMeasurementUnits. Nothing
    /// here checks that this unit also appears in GetUnitList for the same channel.
    /// </summary>
    public static MeasurementUnitType GetBaseUnit(this ChannelType chanTypeId)
  {
      // This method does no work of its own. What it returns for any channel, including None or
      // unlisted types, depends entirely on GetBaseMeasurementUnitType.
      return BaseMeasurementUnits.GetBaseMeasurementUnitType(chanTypeId);
  }

    /// <summary>
    /// Decides how samples of a channel are combined, with three possible results. Rain1 to Rain4
    /// return Cummulative. None, ServerTime and InstrumentTime return DataCalcTypeId.None. Every
    /// other value, including undefined integers cast to ChannelType, returns Average. For example,
    /// Flow2 matches no case and gets Average, while Rain2 gets Cummulative.
    /// </summary>
    public static DataCalcTypeId GetDataCalcTypeId(this ChannelType chanTypeId)
    {
        // Any channel without a case leaves the switch and reaches the Average return below, so a
        // new enum member is averaged unless a case is added here.
        switch (chanTypeId)
        {
            // These are the same four members that IsRain checks. In the code shown, Cummulative
            // is returned only for them.
            case ChannelType.Rain1:
            case ChannelType.Rain2:
            case ChannelType.Rain3:
            case ChannelType.Rain4:
                // The enum member is spelled Cummulative and has to be referenced with that
                // spelling.
                return DataCalcTypeId.Cummulative;

            // The time channels and None are not measurements that can be averaged, so they get
            // the None calc type rather than the fallback.
            case ChannelType.None:
            case ChannelType.ServerTime:
            case ChannelType.InstrumentTime:
            // Returning directly from inside the switch means no break is needed. The statement
            // after the switch is reached only when no case matched.
            return DataCalcTypeId.None;
        }

        // This is the default for all measurement channels, including those with no units, such as
        // pH, conductivity, gain and the input channels.
        return DataCalcTypeId.Average;
    }

    /// <summary>
    /// Returns true only for Rain1 to Rain4. With the code shown, this gives the same answer as
    /// checking whether GetDataCalcTypeId returns Cummulative.
    /// </summary>
    public static bool IsRain(this ChannelType chanTypeId)
    {
        // Each rain member is compared on its own with an early return, so the order of the checks
        // does not change the result.
        if (chanTypeId == ChannelType.Rain1)
            return true;
        if (chanTypeId == ChannelType.Rain2)
            return true;
        if (chanTypeId == ChannelType.Rain3)
            return true;
        if (chanTypeId == ChannelType.Rain4)
            return true;

        // Every other value, including None and the lettered or internal channels, is reported as
        // not rain.
        return false;
    }
  }
}
