/*
 * Supplies the setting names used to find entries in the user settings file, as public string
 * constants with no state and no methods. The per-channel graph styling keys form three families:
 * fill brush, color and line style. Each key is made by appending a channel suffix such as
 * "Flow1", "TemperatureA" or "VolumeIn" to that family's prefix, and the three families use the
 * same suffixes in the same order. The remaining keys name single settings for graph titles and
 * axes, localization, preferred display units, per-device download, export and folder choices, and
 * startup behavior. Because the values are const, the compiler copies them into each assembly that
 * uses them, so a changed value reaches a caller only when that caller is rebuilt.
 */
namespace Garlavia.Melmedor.Infrastructure.Services.ApplicationSettings
{
	/// <summary>
	/// Defines application setting "keys" that correspond to specific specifications
	/// in the user settings file. These key names match the specification names
	/// within the user settings file.
	/// </summary>
    public class ApplicationSettingKeys
    {
        /// <summary>
        /// The specification name for a device type's preferred display unit. This value is
        /// configured as a specification containing the device type name as part of the
        /// specification name. For example, the specification for the AS 950 is defined as:
        /// PreferredDisplayUnitsForAS950
        /// Likewise, the specification for the FS 950 is defined as:
        /// PreferredDisplayUnitsForFS950
        /// </summary>
		public const string PreferredDisplayUnitsForPrefix = "PreferredDisplayUnitsFor";

        /// <summary>
        /// The specification name for a channel's display color.
        /// </summary>
		public const string GraphDefaultChannelColorPrefix = "GraphDefaultChannelColor";

        /// <summary>
        /// The specification name for a channel's display line style.
        /// </summary>
		public const string GraphDefaultChannelLineStylePrefix = "GraphDefaultChannelLineStyle";

        /// <summary>
        /// The specification name for a channel's display fill brush.
        /// </summary>
        public const string GraphDefaultChannelFillBrushPrefix = "GraphDefaultChannelFillBrush";

		/// <summary>
		/// The compiler folds a const string plus a literal into one constant, so this value is
		/// "GraphDefaultChannelFillBrushBestScale1" with no concatenation at run time. It can
		/// therefore stand wherever C# demands a constant, such as a switch case label or an
		/// attribute argument. In this family the field name and its value are the same text.
		/// Editing GraphDefaultChannelFillBrushPrefix changes this key and every other fill brush
		/// key at once, and the new strings would no longer equal specification names spelled with
		/// the old prefix.
		/// </summary>
		public const string GraphDefaultChannelFillBrushBestScale1 = GraphDefaultChannelFillBrushPrefix + "BestScale1";
        
        /// <summary>
        /// BestScale2 to BestScale4 follow the same pattern, and the trailing digit is part of the
        /// text. Channel 2 reads "GraphDefaultChannelFillBrushBestScale2", and no BestScale0 or
        /// BestScale5 constant exists for a number outside 1 to 4.
        /// </summary>
        public const string GraphDefaultChannelFillBrushBestScale2 = GraphDefaultChannelFillBrushPrefix + "BestScale2";
        
        public const string GraphDefaultChannelFillBrushBestScale3 = GraphDefaultChannelFillBrushPrefix + "BestScale3";
        
        /// <summary>
        /// BestScale4 closes the group. A lookup for a fifth best-scale channel would have no
        /// constant in this class and would need one added here and in the color and line style
        /// families, so that the three lists stay in step.
        /// </summary>
        public const string GraphDefaultChannelFillBrushBestScale4 = GraphDefaultChannelFillBrushPrefix + "BestScale4";

        /// <summary>
        /// Conductivity1 to Conductivity4 use the group-plus-digit pattern seen in many groups
        /// here. For channel 3 the value is "GraphDefaultChannelFillBrushConductivity3", which the
        /// compiler produces from the prefix and the literal "Conductivity3".
        /// </summary>
        public const string GraphDefaultChannelFillBrushConductivity1 = GraphDefaultChannelFillBrushPrefix + "Conductivity1";
        public const string GraphDefaultChannelFillBrushConductivity2 = GraphDefaultChannelFillBrushPrefix + "Conductivity2";
        public const string GraphDefaultChannelFillBrushConductivity3 = GraphDefaultChannelFillBrushPrefix + "Conductivity3";
        public const string GraphDefaultChannelFillBrushConductivity4 = GraphDefaultChannelFillBrushPrefix + "Conductivity4";

        /// <summary>
        /// ConductivityTemperature carries no channel digit. A key built from a group name and a
        /// channel number, such as "Conductivity" plus "1", gives "Conductivity1" and cannot reach
        /// this one. It is a single entry, like MemoryBattery, PowerSupply and the other unnumbered
        /// keys further down.
        /// </summary>
        public const string GraphDefaultChannelFillBrushConductivityTemperature = GraphDefaultChannelFillBrushPrefix + "ConductivityTemperature";
        
        /// <summary>
        /// DissolvedOxygen is the leading text of DissolvedOxygenTemperature. Comparing whole
        /// strings tells the two keys apart, but matching by leading text, as String.StartsWith
        /// does, would treat "GraphDefaultChannelFillBrushDissolvedOxygen" as a match for both.
        /// Both keys are single entries with no channel digit.
        /// </summary>
        public const string GraphDefaultChannelFillBrushDissolvedOxygen = GraphDefaultChannelFillBrushPrefix + "DissolvedOxygen";
        public const string GraphDefaultChannelFillBrushDissolvedOxygenTemperature = GraphDefaultChannelFillBrushPrefix + "DissolvedOxygenTemperature";

        /// <summary>
        /// Distance1 to Distance4 sit beside DistanceReadingCount, MaximumDistance and
        /// MinimumDistance. Of these, only DistanceReadingCount begins with "Distance" after the
        /// prefix, so the leading-text caution given for DissolvedOxygen applies to it.
        /// MaximumDistance and MinimumDistance differ from the first letter of their suffix.
        /// </summary>
        public const string GraphDefaultChannelFillBrushDistance1 = GraphDefaultChannelFillBrushPrefix + "Distance1";
        public const string GraphDefaultChannelFillBrushDistance2 = GraphDefaultChannelFillBrushPrefix + "Distance2";
        public const string GraphDefaultChannelFillBrushDistance3 = GraphDefaultChannelFillBrushPrefix + "Distance3";
        public const string GraphDefaultChannelFillBrushDistance4 = GraphDefaultChannelFillBrushPrefix + "Distance4";

        /// <summary>
        /// DistanceReadingCount has its own digits 1 to 4.
        /// "GraphDefaultChannelFillBrushDistanceReadingCount2" and
        /// "GraphDefaultChannelFillBrushDistance2" are separate keys that happen to share the
        /// trailing digit 2.
        /// </summary>
        public const string GraphDefaultChannelFillBrushDistanceReadingCount1 = GraphDefaultChannelFillBrushPrefix + "DistanceReadingCount1";
        public const string GraphDefaultChannelFillBrushDistanceReadingCount2 = GraphDefaultChannelFillBrushPrefix + "DistanceReadingCount2";
        public const string GraphDefaultChannelFillBrushDistanceReadingCount3 = GraphDefaultChannelFillBrushPrefix + "DistanceReadingCount3";
        public const string GraphDefaultChannelFillBrushDistanceReadingCount4 = GraphDefaultChannelFillBrushPrefix + "DistanceReadingCount4";

        /// <summary>
        /// Flow has three spellings in this family: digits 1 to 4 here, the letters A and B, and
        /// the suffix In further down. "GraphDefaultChannelFillBrushFlow1",
        /// "GraphDefaultChannelFillBrushFlowA" and "GraphDefaultChannelFillBrushFlowIn" are three
        /// distinct keys. The same three-way split holds for Level, Velocity, Temperature and
        /// PHOrp.
        /// </summary>
        public const string GraphDefaultChannelFillBrushFlow1 = GraphDefaultChannelFillBrushPrefix + "Flow1";
        public const string GraphDefaultChannelFillBrushFlow2 = GraphDefaultChannelFillBrushPrefix + "Flow2";
        public const string GraphDefaultChannelFillBrushFlow3 = GraphDefaultChannelFillBrushPrefix + "Flow3";
        public const string GraphDefaultChannelFillBrushFlow4 = GraphDefaultChannelFillBrushPrefix + "Flow4";
        
        /// <summary>
        /// Gain1 to Gain4 follow the plain group-plus-digit pattern and have no letter or In
        /// variants anywhere in the class.
        /// </summary>
        public const string GraphDefaultChannelFillBrushGain1 = GraphDefaultChannelFillBrushPrefix + "Gain1";
        public const string GraphDefaultChannelFillBrushGain2 = GraphDefaultChannelFillBrushPrefix + "Gain2";
        public const string GraphDefaultChannelFillBrushGain3 = GraphDefaultChannelFillBrushPrefix + "Gain3";
        public const string GraphDefaultChannelFillBrushGain4 = GraphDefaultChannelFillBrushPrefix + "Gain4";

        /// <summary>
        /// Input is the only group in this family whose digit goes past 4; it runs from 1 to 7.
        /// Code that steps through channel numbers with a fixed limit of 4 would produce "Input1"
        /// to "Input4" and miss Input5, Input6 and Input7.
        /// </summary>
        public const string GraphDefaultChannelFillBrushInput1 = GraphDefaultChannelFillBrushPrefix + "Input1";
        public const string GraphDefaultChannelFillBrushInput2 = GraphDefaultChannelFillBrushPrefix + "Input2";
        public const string GraphDefaultChannelFillBrushInput3 = GraphDefaultChannelFillBrushPrefix + "Input3";
        public const string GraphDefaultChannelFillBrushInput4 = GraphDefaultChannelFillBrushPrefix + "Input4";
        public const string GraphDefaultChannelFillBrushInput5 = GraphDefaultChannelFillBrushPrefix + "Input5";
        public const string GraphDefaultChannelFillBrushInput6 = GraphDefaultChannelFillBrushPrefix + "Input6";
        public const string GraphDefaultChannelFillBrushInput7 = GraphDefaultChannelFillBrushPrefix + "Input7";

        /// <summary>
        /// InputChannel keys combine a letter from A to G with a digit from 1 to 4, giving 28 keys
        /// in this family. The value for letter C, channel 2 is
        /// "GraphDefaultChannelFillBrushInputChannelC2". "Input" is the leading text of
        /// "InputChannel", but "Input1" and "InputChannelA1" differ at the sixth character of the
        /// suffix, so whole-string comparison keeps them apart.
        /// </summary>
        public const string GraphDefaultChannelFillBrushInputChannelA1 = GraphDefaultChannelFillBrushPrefix + "InputChannelA1";
        public const string GraphDefaultChannelFillBrushInputChannelA2 = GraphDefaultChannelFillBrushPrefix + "InputChannelA2";
        public const string GraphDefaultChannelFillBrushInputChannelA3 = GraphDefaultChannelFillBrushPrefix + "InputChannelA3";
        public const string GraphDefaultChannelFillBrushInputChannelA4 = GraphDefaultChannelFillBrushPrefix + "InputChannelA4";
        
        public const string GraphDefaultChannelFillBrushInputChannelB1 = GraphDefaultChannelFillBrushPrefix + "InputChannelB1";
        public const string GraphDefaultChannelFillBrushInputChannelB2 = GraphDefaultChannelFillBrushPrefix + "InputChannelB2";
        public const string GraphDefaultChannelFillBrushInputChannelB3 = GraphDefaultChannelFillBrushPrefix + "InputChannelB3";
        public const string GraphDefaultChannelFillBrushInputChannelB4 = GraphDefaultChannelFillBrushPrefix + "InputChannelB4";
        
        public const string GraphDefaultChannelFillBrushInputChannelC1 = GraphDefaultChannelFillBrushPrefix + "InputChannelC1";
        public const string GraphDefaultChannelFillBrushInputChannelC2 = GraphDefaultChannelFillBrushPrefix + "InputChannelC2";
        public const string GraphDefaultChannelFillBrushInputChannelC3 = GraphDefaultChannelFillBrushPrefix + "InputChannelC3";
        public const string GraphDefaultChannelFillBrushInputChannelC4 = GraphDefaultChannelFillBrushPrefix + "InputChannelC4";
        
        /// <summary>
        /// Groups D, E and F repeat the B and C layout. The letter always comes before the digit,
        /// so "InputChannelD3" is a key here while "InputChannel3D" matches none.
        /// </summary>
        public const string GraphDefaultChannelFillBrushInputChannelD1 = GraphDefaultChannelFillBrushPrefix + "InputChannelD1";
        public const string GraphDefaultChannelFillBrushInputChannelD2 = GraphDefaultChannelFillBrushPrefix + "InputChannelD2";
        public const string GraphDefaultChannelFillBrushInputChannelD3 = GraphDefaultChannelFillBrushPrefix + "InputChannelD3";
        public const string GraphDefaultChannelFillBrushInputChannelD4 = GraphDefaultChannelFillBrushPrefix + "InputChannelD4";
        
        public const string GraphDefaultChannelFillBrushInputChannelE1 = GraphDefaultChannelFillBrushPrefix + "InputChannelE1";
        public const string GraphDefaultChannelFillBrushInputChannelE2 = GraphDefaultChannelFillBrushPrefix + "InputChannelE2";
        public const string GraphDefaultChannelFillBrushInputChannelE3 = GraphDefaultChannelFillBrushPrefix + "InputChannelE3";
        public const string GraphDefaultChannelFillBrushInputChannelE4 = GraphDefaultChannelFillBrushPrefix + "InputChannelE4";
        
        public const string GraphDefaultChannelFillBrushInputChannelF1 = GraphDefaultChannelFillBrushPrefix + "InputChannelF1";
        public const string GraphDefaultChannelFillBrushInputChannelF2 = GraphDefaultChannelFillBrushPrefix + "InputChannelF2";
        public const string GraphDefaultChannelFillBrushInputChannelF3 = GraphDefaultChannelFillBrushPrefix + "InputChannelF3";
        public const string GraphDefaultChannelFillBrushInputChannelF4 = GraphDefaultChannelFillBrushPrefix + "InputChannelF4";
        
        /// <summary>
        /// G is the last letter used. No InputChannelH constant exists in this family or in the
        /// color and line style families.
        /// </summary>
        public const string GraphDefaultChannelFillBrushInputChannelG1 = GraphDefaultChannelFillBrushPrefix + "InputChannelG1";
        public const string GraphDefaultChannelFillBrushInputChannelG2 = GraphDefaultChannelFillBrushPrefix + "InputChannelG2";
        public const string GraphDefaultChannelFillBrushInputChannelG3 = GraphDefaultChannelFillBrushPrefix + "InputChannelG3";
        public const string GraphDefaultChannelFillBrushInputChannelG4 = GraphDefaultChannelFillBrushPrefix + "InputChannelG4";
        
        /// <summary>
        /// Level1 to Level4 start the plain Level names. RawLevel and SurchargeLevel contain
        /// "Level" but begin with other text after the prefix, so they cannot equal these. LevelA,
        /// LevelB and LevelIn, later in the family, do begin with "Level" and differ only in their
        /// ending.
        /// </summary>
        public const string GraphDefaultChannelFillBrushLevel1 = GraphDefaultChannelFillBrushPrefix + "Level1";
        public const string GraphDefaultChannelFillBrushLevel2 = GraphDefaultChannelFillBrushPrefix + "Level2";
        public const string GraphDefaultChannelFillBrushLevel3 = GraphDefaultChannelFillBrushPrefix + "Level3";
        public const string GraphDefaultChannelFillBrushLevel4 = GraphDefaultChannelFillBrushPrefix + "Level4";
        
        /// <summary>
        /// From BestScale through Velocity the groups run in alphabetical order of their suffix.
        /// MaximumDistance and MinimumDistance are therefore separated by MeanVelocity,
        /// MeasurementFlag and MemoryBattery. Inserting a new group at its alphabetical place in
        /// all three families keeps them line-for-line parallel.
        /// </summary>
        public const string GraphDefaultChannelFillBrushMaximumDistance1 = GraphDefaultChannelFillBrushPrefix + "MaximumDistance1";
        public const string GraphDefaultChannelFillBrushMaximumDistance2 = GraphDefaultChannelFillBrushPrefix + "MaximumDistance2";
        public const string GraphDefaultChannelFillBrushMaximumDistance3 = GraphDefaultChannelFillBrushPrefix + "MaximumDistance3";
        public const string GraphDefaultChannelFillBrushMaximumDistance4 = GraphDefaultChannelFillBrushPrefix + "MaximumDistance4";
        
        /// <summary>
        /// MeanVelocity, PointVelocity, RawVelocity, SurchargeVelocity and SurfaceVelocity each
        /// have their own keys for 1 to 4, all distinct from Velocity1 to Velocity4.
        /// "GraphDefaultChannelFillBrushMeanVelocity1" and "GraphDefaultChannelFillBrushVelocity1"
        /// are different strings.
        /// </summary>
        public const string GraphDefaultChannelFillBrushMeanVelocity1 = GraphDefaultChannelFillBrushPrefix + "MeanVelocity1";
        public const string GraphDefaultChannelFillBrushMeanVelocity2 = GraphDefaultChannelFillBrushPrefix + "MeanVelocity2";
        public const string GraphDefaultChannelFillBrushMeanVelocity3 = GraphDefaultChannelFillBrushPrefix + "MeanVelocity3";
        public const string GraphDefaultChannelFillBrushMeanVelocity4 = GraphDefaultChannelFillBrushPrefix + "MeanVelocity4";
        
        /// <summary>
        /// MeasurementFlag1 to MeasurementFlag4 follow MeanVelocity in the alphabetical run. The
        /// two suffixes share the leading "Mea" and part at the fourth character, where "n" comes
        /// before "s".
        /// </summary>
        public const string GraphDefaultChannelFillBrushMeasurementFlag1 = GraphDefaultChannelFillBrushPrefix + "MeasurementFlag1";
        public const string GraphDefaultChannelFillBrushMeasurementFlag2 = GraphDefaultChannelFillBrushPrefix + "MeasurementFlag2";
        public const string GraphDefaultChannelFillBrushMeasurementFlag3 = GraphDefaultChannelFillBrushPrefix + "MeasurementFlag3";
        public const string GraphDefaultChannelFillBrushMeasurementFlag4 = GraphDefaultChannelFillBrushPrefix + "MeasurementFlag4";
        
        /// <summary>
        /// MemoryBattery is a single key with no channel digit, so there is exactly one fill brush
        /// setting for it.
        /// </summary>
        public const string GraphDefaultChannelFillBrushMemoryBattery = GraphDefaultChannelFillBrushPrefix + "MemoryBattery";
        
        /// <summary>
        /// MinimumDistance1 to MinimumDistance4 mirror MaximumDistance. The two groups differ only
        /// in their first word, and for channel 4 they give
        /// "GraphDefaultChannelFillBrushMinimumDistance4" against
        /// "GraphDefaultChannelFillBrushMaximumDistance4".
        /// </summary>
        public const string GraphDefaultChannelFillBrushMinimumDistance1 = GraphDefaultChannelFillBrushPrefix + "MinimumDistance1";
        public const string GraphDefaultChannelFillBrushMinimumDistance2 = GraphDefaultChannelFillBrushPrefix + "MinimumDistance2";
        public const string GraphDefaultChannelFillBrushMinimumDistance3 = GraphDefaultChannelFillBrushPrefix + "MinimumDistance3";
        public const string GraphDefaultChannelFillBrushMinimumDistance4 = GraphDefaultChannelFillBrushPrefix + "MinimumDistance4";

        /// <summary>
        /// The two modem keys are single entries that differ only in their last word, "Quality"
        /// against "Strength". Neither is related to the numbered Quality1 to Quality4 keys.
        /// </summary>
        public const string GraphDefaultChannelFillBrushModemSignalQuality = GraphDefaultChannelFillBrushPrefix + "ModemSignalQuality";
        public const string GraphDefaultChannelFillBrushModemSignalStrength = GraphDefaultChannelFillBrushPrefix + "ModemSignalStrength";
        
        /// <summary>
        /// NOS1 to NOS4 are written in capitals as shown. C# string equality is ordinal and
        /// case-sensitive, so "GraphDefaultChannelFillBrushNOS1" and the same name spelled with
        /// lower-case letters compare as different strings.
        /// </summary>
        public const string GraphDefaultChannelFillBrushNOS1 = GraphDefaultChannelFillBrushPrefix + "NOS1";
        public const string GraphDefaultChannelFillBrushNOS2 = GraphDefaultChannelFillBrushPrefix + "NOS2";
        public const string GraphDefaultChannelFillBrushNOS3 = GraphDefaultChannelFillBrushPrefix + "NOS3";
        public const string GraphDefaultChannelFillBrushNOS4 = GraphDefaultChannelFillBrushPrefix + "NOS4";

        /// <summary>
        /// OxidationReductionPotential is a single key, spelled out in full. Its string is separate
        /// from the PH and PHOrp groups that follow.
        /// </summary>
        public const string GraphDefaultChannelFillBrushOxidationReductionPotential = GraphDefaultChannelFillBrushPrefix + "OxidationReductionPotential";
        
        /// <summary>
        /// PH and PHOrp share the leading text "PH". After the prefix, "PH1" and "PHOrp1" part at
        /// the third character, where a digit meets the letter O. Only whole-string comparison
        /// separates the two groups, and both depend on the capital H.
        /// </summary>
        public const string GraphDefaultChannelFillBrushPH1 = GraphDefaultChannelFillBrushPrefix + "PH1";
        public const string GraphDefaultChannelFillBrushPH2 = GraphDefaultChannelFillBrushPrefix + "PH2";
        public const string GraphDefaultChannelFillBrushPH3 = GraphDefaultChannelFillBrushPrefix + "PH3";
        public const string GraphDefaultChannelFillBrushPH4 = GraphDefaultChannelFillBrushPrefix + "PH4";
        
        /// <summary>
        /// PHOrp1 to PHOrp4 are one of the five groups that also have letter and In forms. PHOrpA,
        /// PHOrpB and PHOrpIn appear at the end of the family.
        /// </summary>
        public const string GraphDefaultChannelFillBrushPHOrp1 = GraphDefaultChannelFillBrushPrefix + "PHOrp1";
        public const string GraphDefaultChannelFillBrushPHOrp2 = GraphDefaultChannelFillBrushPrefix + "PHOrp2";
        public const string GraphDefaultChannelFillBrushPHOrp3 = GraphDefaultChannelFillBrushPrefix + "PHOrp3";
        public const string GraphDefaultChannelFillBrushPHOrp4 = GraphDefaultChannelFillBrushPrefix + "PHOrp4";
        
        /// <summary>
        /// PMR1 to PMR4 keep their capitals as written and follow PHOrp in the alphabetical run,
        /// since "H" sorts before "M".
        /// </summary>
        public const string GraphDefaultChannelFillBrushPMR1 = GraphDefaultChannelFillBrushPrefix + "PMR1";
        public const string GraphDefaultChannelFillBrushPMR2 = GraphDefaultChannelFillBrushPrefix + "PMR2";
        public const string GraphDefaultChannelFillBrushPMR3 = GraphDefaultChannelFillBrushPrefix + "PMR3";
        public const string GraphDefaultChannelFillBrushPMR4 = GraphDefaultChannelFillBrushPrefix + "PMR4";
        
        /// <summary>
        /// PointVelocity1 to PointVelocity4 precede the Power groups, because "Poi" sorts before
        /// "Pow".
        /// </summary>
        public const string GraphDefaultChannelFillBrushPointVelocity1 = GraphDefaultChannelFillBrushPrefix + "PointVelocity1";
        public const string GraphDefaultChannelFillBrushPointVelocity2 = GraphDefaultChannelFillBrushPrefix + "PointVelocity2";
        public const string GraphDefaultChannelFillBrushPointVelocity3 = GraphDefaultChannelFillBrushPrefix + "PointVelocity3";
        public const string GraphDefaultChannelFillBrushPointVelocity4 = GraphDefaultChannelFillBrushPrefix + "PointVelocity4";
        
        /// <summary>
        /// Power9xx1 to Power9xx4 contain "9xx" as literal text, not as a pattern filled in at run
        /// time. The value for channel 2 is exactly "GraphDefaultChannelFillBrushPower9xx2".
        /// </summary>
        public const string GraphDefaultChannelFillBrushPower9xx1 = GraphDefaultChannelFillBrushPrefix + "Power9xx1";
        public const string GraphDefaultChannelFillBrushPower9xx2 = GraphDefaultChannelFillBrushPrefix + "Power9xx2";
        public const string GraphDefaultChannelFillBrushPower9xx3 = GraphDefaultChannelFillBrushPrefix + "Power9xx3";
        public const string GraphDefaultChannelFillBrushPower9xx4 = GraphDefaultChannelFillBrushPrefix + "Power9xx4";

        /// <summary>
        /// PowerSupply is a single key, separate from the Power9xx group even though both suffixes
        /// begin with "Power".
        /// </summary>
        public const string GraphDefaultChannelFillBrushPowerSupply = GraphDefaultChannelFillBrushPrefix + "PowerSupply";

        /// <summary>
        /// ProcessTemperature is one of five single temperature keys. The others are
        /// RefrigeratorTemperature, CabinetTemperature, ConductivityTemperature and
        /// DissolvedOxygenTemperature, and all five are apart from Temperature1 to Temperature4,
        /// TemperatureA, TemperatureB and TemperatureIn.
        /// </summary>
        public const string GraphDefaultChannelFillBrushProcessTemperature = GraphDefaultChannelFillBrushPrefix + "ProcessTemperature";

        /// <summary>
        /// Quality1 to Quality4 are numbered. ModemSignalQuality contains the same word, but after
        /// the prefix only these keys begin with "Quality".
        /// </summary>
        public const string GraphDefaultChannelFillBrushQuality1 = GraphDefaultChannelFillBrushPrefix + "Quality1";
        public const string GraphDefaultChannelFillBrushQuality2 = GraphDefaultChannelFillBrushPrefix + "Quality2";
        public const string GraphDefaultChannelFillBrushQuality3 = GraphDefaultChannelFillBrushPrefix + "Quality3";
        public const string GraphDefaultChannelFillBrushQuality4 = GraphDefaultChannelFillBrushPrefix + "Quality4";
        
        /// <summary>
        /// Rain1 to Rain4 are styling keys under the fill brush prefix. The
        /// PreferredDisplayUnitsForRain key near the end of the class uses a different prefix, and
        /// no string here equals it.
        /// </summary>
        public const string GraphDefaultChannelFillBrushRain1 = GraphDefaultChannelFillBrushPrefix + "Rain1";
        public const string GraphDefaultChannelFillBrushRain2 = GraphDefaultChannelFillBrushPrefix + "Rain2";
        public const string GraphDefaultChannelFillBrushRain3 = GraphDefaultChannelFillBrushPrefix + "Rain3";
        public const string GraphDefaultChannelFillBrushRain4 = GraphDefaultChannelFillBrushPrefix + "Rain4";
        
        /// <summary>
        /// RawLevel and RawVelocity both begin with "Raw". RawLevel2 differs from Level2 by that
        /// leading text, so the raw and plain groups have separate names in every family.
        /// </summary>
        public const string GraphDefaultChannelFillBrushRawLevel1 = GraphDefaultChannelFillBrushPrefix + "RawLevel1";
        public const string GraphDefaultChannelFillBrushRawLevel2 = GraphDefaultChannelFillBrushPrefix + "RawLevel2";
        public const string GraphDefaultChannelFillBrushRawLevel3 = GraphDefaultChannelFillBrushPrefix + "RawLevel3";
        public const string GraphDefaultChannelFillBrushRawLevel4 = GraphDefaultChannelFillBrushPrefix + "RawLevel4";
        
        public const string GraphDefaultChannelFillBrushRawVelocity1 = GraphDefaultChannelFillBrushPrefix + "RawVelocity1";
        public const string GraphDefaultChannelFillBrushRawVelocity2 = GraphDefaultChannelFillBrushPrefix + "RawVelocity2";
        public const string GraphDefaultChannelFillBrushRawVelocity3 = GraphDefaultChannelFillBrushPrefix + "RawVelocity3";
        public const string GraphDefaultChannelFillBrushRawVelocity4 = GraphDefaultChannelFillBrushPrefix + "RawVelocity4";

        /// <summary>
        /// RefrigeratorTemperature is a single key and sorts after RawVelocity in the alphabetical
        /// run.
        /// </summary>
        public const string GraphDefaultChannelFillBrushRefrigeratorTemperature = GraphDefaultChannelFillBrushPrefix + "RefrigeratorTemperature";
        
        /// <summary>
        /// SurchargeLevel, SurchargeVelocity and SurfaceVelocity share the leading "Sur" and sort
        /// together. For channel 3, SurchargeLevel becomes
        /// "GraphDefaultChannelFillBrushSurchargeLevel3".
        /// </summary>
        public const string GraphDefaultChannelFillBrushSurchargeLevel1 = GraphDefaultChannelFillBrushPrefix + "SurchargeLevel1";
        public const string GraphDefaultChannelFillBrushSurchargeLevel2 = GraphDefaultChannelFillBrushPrefix + "SurchargeLevel2";
        public const string GraphDefaultChannelFillBrushSurchargeLevel3 = GraphDefaultChannelFillBrushPrefix + "SurchargeLevel3";
        public const string GraphDefaultChannelFillBrushSurchargeLevel4 = GraphDefaultChannelFillBrushPrefix + "SurchargeLevel4";
        
        public const string GraphDefaultChannelFillBrushSurchargeVelocity1 = GraphDefaultChannelFillBrushPrefix + "SurchargeVelocity1";
        public const string GraphDefaultChannelFillBrushSurchargeVelocity2 = GraphDefaultChannelFillBrushPrefix + "SurchargeVelocity2";
        public const string GraphDefaultChannelFillBrushSurchargeVelocity3 = GraphDefaultChannelFillBrushPrefix + "SurchargeVelocity3";
        public const string GraphDefaultChannelFillBrushSurchargeVelocity4 = GraphDefaultChannelFillBrushPrefix + "SurchargeVelocity4";
        
        /// <summary>
        /// SurfaceVelocity follows SurchargeVelocity because "Surf" sorts after "Surc". Its four
        /// keys are distinct from PointVelocity and MeanVelocity despite the shared word.
        /// </summary>
        public const string GraphDefaultChannelFillBrushSurfaceVelocity1 = GraphDefaultChannelFillBrushPrefix + "SurfaceVelocity1";
        public const string GraphDefaultChannelFillBrushSurfaceVelocity2 = GraphDefaultChannelFillBrushPrefix + "SurfaceVelocity2";
        public const string GraphDefaultChannelFillBrushSurfaceVelocity3 = GraphDefaultChannelFillBrushPrefix + "SurfaceVelocity3";
        public const string GraphDefaultChannelFillBrushSurfaceVelocity4 = GraphDefaultChannelFillBrushPrefix + "SurfaceVelocity4";
        
        /// <summary>
        /// Temperature1 to Temperature4 are the only numbered temperature keys in this family. The
        /// other temperature names are single entries or use A, B or In.
        /// </summary>
        public const string GraphDefaultChannelFillBrushTemperature1 = GraphDefaultChannelFillBrushPrefix + "Temperature1";
        public const string GraphDefaultChannelFillBrushTemperature2 = GraphDefaultChannelFillBrushPrefix + "Temperature2";
        public const string GraphDefaultChannelFillBrushTemperature3 = GraphDefaultChannelFillBrushPrefix + "Temperature3";
        public const string GraphDefaultChannelFillBrushTemperature4 = GraphDefaultChannelFillBrushPrefix + "Temperature4";

        /// <summary>
        /// Velocity1 to Velocity4 end the alphabetical run. The entries that follow are placed
        /// after it rather than at their alphabetical position.
        /// </summary>
        public const string GraphDefaultChannelFillBrushVelocity1 = GraphDefaultChannelFillBrushPrefix + "Velocity1";
        public const string GraphDefaultChannelFillBrushVelocity2 = GraphDefaultChannelFillBrushPrefix + "Velocity2";
        public const string GraphDefaultChannelFillBrushVelocity3 = GraphDefaultChannelFillBrushPrefix + "Velocity3";
        public const string GraphDefaultChannelFillBrushVelocity4 = GraphDefaultChannelFillBrushPrefix + "Velocity4";

        /// <summary>
        /// CabinetTemperature and the Bins, letter and In groups after it sit outside the
        /// alphabetical order above. The color and line style families place them in the same
        /// positions, so the three families stay parallel line for line.
        /// </summary>
        public const string GraphDefaultChannelFillBrushCabinetTemperature = GraphDefaultChannelFillBrushPrefix + "CabinetTemperature";

        /// <summary>
        /// Bins1 to Bins4 follow the digit pattern. "GraphDefaultChannelFillBrushBins4" is the last
        /// numbered key of this family.
        /// </summary>
        public const string GraphDefaultChannelFillBrushBins1 = GraphDefaultChannelFillBrushPrefix + "Bins1";
        public const string GraphDefaultChannelFillBrushBins2 = GraphDefaultChannelFillBrushPrefix + "Bins2";
        public const string GraphDefaultChannelFillBrushBins3 = GraphDefaultChannelFillBrushPrefix + "Bins3";
        public const string GraphDefaultChannelFillBrushBins4 = GraphDefaultChannelFillBrushPrefix + "Bins4";

        /// <summary>
        /// LevelA, LevelB, VelocityA and VelocityB use a letter where other groups use a digit. The
        /// letter is literal text, so "GraphDefaultChannelFillBrushLevelA" and
        /// "GraphDefaultChannelFillBrushLevel1" share only the group name.
        /// </summary>
        public const string GraphDefaultChannelFillBrushLevelA = GraphDefaultChannelFillBrushPrefix + "LevelA";
        public const string GraphDefaultChannelFillBrushLevelB = GraphDefaultChannelFillBrushPrefix + "LevelB";
        public const string GraphDefaultChannelFillBrushVelocityA = GraphDefaultChannelFillBrushPrefix + "VelocityA";
        public const string GraphDefaultChannelFillBrushVelocityB = GraphDefaultChannelFillBrushPrefix + "VelocityB";

        /// <summary>
        /// FlowA, FlowB, TemperatureA, TemperatureB, PHOrpA and PHOrpB complete the letter
        /// variants. No group here has a letter beyond B, so a key ending in "C" for these names
        /// has no constant.
        /// </summary>
        public const string GraphDefaultChannelFillBrushFlowA = GraphDefaultChannelFillBrushPrefix + "FlowA";
        public const string GraphDefaultChannelFillBrushFlowB = GraphDefaultChannelFillBrushPrefix + "FlowB";
        public const string GraphDefaultChannelFillBrushTemperatureA = GraphDefaultChannelFillBrushPrefix + "TemperatureA";
        public const string GraphDefaultChannelFillBrushTemperatureB = GraphDefaultChannelFillBrushPrefix + "TemperatureB";
        public const string GraphDefaultChannelFillBrushPHOrpA = GraphDefaultChannelFillBrushPrefix + "PHOrpA";
        public const string GraphDefaultChannelFillBrushPHOrpB = GraphDefaultChannelFillBrushPrefix + "PHOrpB";

        /// <summary>
        /// The In keys end in the literal "In". LevelIn is distinct from LevelA and Level1 by that
        /// ending. VolumeIn is the only Volume key in the family, with no numbered or lettered
        /// counterpart.
        /// </summary>
        public const string GraphDefaultChannelFillBrushLevelIn = GraphDefaultChannelFillBrushPrefix + "LevelIn";
        public const string GraphDefaultChannelFillBrushVelocityIn = GraphDefaultChannelFillBrushPrefix + "VelocityIn";
        public const string GraphDefaultChannelFillBrushFlowIn = GraphDefaultChannelFillBrushPrefix + "FlowIn";
        public const string GraphDefaultChannelFillBrushTemperatureIn = GraphDefaultChannelFillBrushPrefix + "TemperatureIn";
        public const string GraphDefaultChannelFillBrushPHOrpIn = GraphDefaultChannelFillBrushPrefix + "PHOrpIn";
        /// <summary>
        /// VolumeIn closes the fill brush family. The color family begins on the next line with the
        /// same suffixes in the same order.
        /// </summary>
        public const string GraphDefaultChannelFillBrushVolumeIn = GraphDefaultChannelFillBrushPrefix + "VolumeIn";

        /// <summary>
        /// The color family repeats the fill brush suffixes, each appended to
        /// GraphDefaultChannelColorPrefix, so this value is "GraphDefaultChannelColorBestScale1".
        /// Appending one suffix to either prefix yields that family's key. Adding a suffix to one
        /// family without the other two breaks this one-to-one pairing.
        /// </summary>
        public const string GraphDefaultChannelColorBestScale1 = GraphDefaultChannelColorPrefix + "BestScale1";
        public const string GraphDefaultChannelColorBestScale2 = GraphDefaultChannelColorPrefix + "BestScale2";
        public const string GraphDefaultChannelColorBestScale3 = GraphDefaultChannelColorPrefix + "BestScale3";
        public const string GraphDefaultChannelColorBestScale4 = GraphDefaultChannelColorPrefix + "BestScale4";

        /// <summary>
        /// Conductivity1 to Conductivity4 here become "GraphDefaultChannelColorConductivity1"
        /// through "GraphDefaultChannelColorConductivity4". The suffix text matches the fill brush
        /// entries character for character.
        /// </summary>
        public const string GraphDefaultChannelColorConductivity1 = GraphDefaultChannelColorPrefix + "Conductivity1";
        public const string GraphDefaultChannelColorConductivity2 = GraphDefaultChannelColorPrefix + "Conductivity2";
        public const string GraphDefaultChannelColorConductivity3 = GraphDefaultChannelColorPrefix + "Conductivity3";
        public const string GraphDefaultChannelColorConductivity4 = GraphDefaultChannelColorPrefix + "Conductivity4";

        /// <summary>
        /// ConductivityTemperature is again a single key with no channel digit, here under the
        /// color prefix.
        /// </summary>
        public const string GraphDefaultChannelColorConductivityTemperature = GraphDefaultChannelColorPrefix + "ConductivityTemperature";

        /// <summary>
        /// The DissolvedOxygen pair keeps the leading-text overlap seen in the fill brush family.
        /// "GraphDefaultChannelColorDissolvedOxygen" is the start of
        /// "GraphDefaultChannelColorDissolvedOxygenTemperature".
        /// </summary>
        public const string GraphDefaultChannelColorDissolvedOxygen = GraphDefaultChannelColorPrefix + "DissolvedOxygen";
        public const string GraphDefaultChannelColorDissolvedOxygenTemperature = GraphDefaultChannelColorPrefix + "DissolvedOxygenTemperature";

        /// <summary>
        /// Distance and DistanceReadingCount keep separate digits 1 to 4 in this family as well.
        /// </summary>
        public const string GraphDefaultChannelColorDistance1 = GraphDefaultChannelColorPrefix + "Distance1";
        public const string GraphDefaultChannelColorDistance2 = GraphDefaultChannelColorPrefix + "Distance2";
        public const string GraphDefaultChannelColorDistance3 = GraphDefaultChannelColorPrefix + "Distance3";
        public const string GraphDefaultChannelColorDistance4 = GraphDefaultChannelColorPrefix + "Distance4";

        public const string GraphDefaultChannelColorDistanceReadingCount1 = GraphDefaultChannelColorPrefix + "DistanceReadingCount1";
        public const string GraphDefaultChannelColorDistanceReadingCount2 = GraphDefaultChannelColorPrefix + "DistanceReadingCount2";
        public const string GraphDefaultChannelColorDistanceReadingCount3 = GraphDefaultChannelColorPrefix + "DistanceReadingCount3";
        public const string GraphDefaultChannelColorDistanceReadingCount4 = GraphDefaultChannelColorPrefix + "DistanceReadingCount4";

        /// <summary>
        /// Flow1 to Flow4 are the numbered color keys. FlowA, FlowB and FlowIn appear near the end
        /// of this family.
        /// </summary>
        public const string GraphDefaultChannelColorFlow1 = GraphDefaultChannelColorPrefix + "Flow1";
        public const string GraphDefaultChannelColorFlow2 = GraphDefaultChannelColorPrefix + "Flow2";
        public const string GraphDefaultChannelColorFlow3 = GraphDefaultChannelColorPrefix + "Flow3";
        public const string GraphDefaultChannelColorFlow4 = GraphDefaultChannelColorPrefix + "Flow4";

        public const string GraphDefaultChannelColorGain1 = GraphDefaultChannelColorPrefix + "Gain1";
        public const string GraphDefaultChannelColorGain2 = GraphDefaultChannelColorPrefix + "Gain2";
        public const string GraphDefaultChannelColorGain3 = GraphDefaultChannelColorPrefix + "Gain3";
        public const string GraphDefaultChannelColorGain4 = GraphDefaultChannelColorPrefix + "Gain4";

        /// <summary>
        /// As in the fill brush family, Input reaches 7 here. GraphDefaultChannelColorInput5
        /// through GraphDefaultChannelColorInput7 have no counterpart in groups that stop at 4.
        /// </summary>
        public const string GraphDefaultChannelColorInput1 = GraphDefaultChannelColorPrefix + "Input1";
        public const string GraphDefaultChannelColorInput2 = GraphDefaultChannelColorPrefix + "Input2";
        public const string GraphDefaultChannelColorInput3 = GraphDefaultChannelColorPrefix + "Input3";
        public const string GraphDefaultChannelColorInput4 = GraphDefaultChannelColorPrefix + "Input4";
        public const string GraphDefaultChannelColorInput5 = GraphDefaultChannelColorPrefix + "Input5";
        public const string GraphDefaultChannelColorInput6 = GraphDefaultChannelColorPrefix + "Input6";
        public const string GraphDefaultChannelColorInput7 = GraphDefaultChannelColorPrefix + "Input7";

        /// <summary>
        /// The InputChannel color keys again run from letter A to G with digits 1 to 4. For letter
        /// F, channel 4, the value is "GraphDefaultChannelColorInputChannelF4".
        /// </summary>
        public const string GraphDefaultChannelColorInputChannelA1 = GraphDefaultChannelColorPrefix + "InputChannelA1";
        public const string GraphDefaultChannelColorInputChannelA2 = GraphDefaultChannelColorPrefix + "InputChannelA2";
        public const string GraphDefaultChannelColorInputChannelA3 = GraphDefaultChannelColorPrefix + "InputChannelA3";
        public const string GraphDefaultChannelColorInputChannelA4 = GraphDefaultChannelColorPrefix + "InputChannelA4";

        public const string GraphDefaultChannelColorInputChannelB1 = GraphDefaultChannelColorPrefix + "InputChannelB1";
        public const string GraphDefaultChannelColorInputChannelB2 = GraphDefaultChannelColorPrefix + "InputChannelB2";
        public const string GraphDefaultChannelColorInputChannelB3 = GraphDefaultChannelColorPrefix + "InputChannelB3";
        public const string GraphDefaultChannelColorInputChannelB4 = GraphDefaultChannelColorPrefix + "InputChannelB4";
        
        public const string GraphDefaultChannelColorInputChannelC1 = GraphDefaultChannelColorPrefix + "InputChannelC1";
        public const string GraphDefaultChannelColorInputChannelC2 = GraphDefaultChannelColorPrefix + "InputChannelC2";
        public const string GraphDefaultChannelColorInputChannelC3 = GraphDefaultChannelColorPrefix + "InputChannelC3";
        public const string GraphDefaultChannelColorInputChannelC4 = GraphDefaultChannelColorPrefix + "InputChannelC4";
        
        public const string GraphDefaultChannelColorInputChannelD1 = GraphDefaultChannelColorPrefix + "InputChannelD1";
        public const string GraphDefaultChannelColorInputChannelD2 = GraphDefaultChannelColorPrefix + "InputChannelD2";
        public const string GraphDefaultChannelColorInputChannelD3 = GraphDefaultChannelColorPrefix + "InputChannelD3";
        public const string GraphDefaultChannelColorInputChannelD4 = GraphDefaultChannelColorPrefix + "InputChannelD4";
        
        public const string GraphDefaultChannelColorInputChannelE1 = GraphDefaultChannelColorPrefix + "InputChannelE1";
        public const string GraphDefaultChannelColorInputChannelE2 = GraphDefaultChannelColorPrefix + "InputChannelE2";
        public const string GraphDefaultChannelColorInputChannelE3 = GraphDefaultChannelColorPrefix + "InputChannelE3";
        public const string GraphDefaultChannelColorInputChannelE4 = GraphDefaultChannelColorPrefix + "InputChannelE4";
        
        public const string GraphDefaultChannelColorInputChannelF1 = GraphDefaultChannelColorPrefix + "InputChannelF1";
        public const string GraphDefaultChannelColorInputChannelF2 = GraphDefaultChannelColorPrefix + "InputChannelF2";
        public const string GraphDefaultChannelColorInputChannelF3 = GraphDefaultChannelColorPrefix + "InputChannelF3";
        public const string GraphDefaultChannelColorInputChannelF4 = GraphDefaultChannelColorPrefix + "InputChannelF4";
        
        public const string GraphDefaultChannelColorInputChannelG1 = GraphDefaultChannelColorPrefix + "InputChannelG1";
        public const string GraphDefaultChannelColorInputChannelG2 = GraphDefaultChannelColorPrefix + "InputChannelG2";
        public const string GraphDefaultChannelColorInputChannelG3 = GraphDefaultChannelColorPrefix + "InputChannelG3";
        public const string GraphDefaultChannelColorInputChannelG4 = GraphDefaultChannelColorPrefix + "InputChannelG4";

        /// <summary>
        /// Level1 to Level4 under the color prefix are distinct from RawLevel, SurchargeLevel and
        /// the LevelA, LevelB and LevelIn keys below.
        /// </summary>
        public const string GraphDefaultChannelColorLevel1 = GraphDefaultChannelColorPrefix + "Level1";
        public const string GraphDefaultChannelColorLevel2 = GraphDefaultChannelColorPrefix + "Level2";
        public const string GraphDefaultChannelColorLevel3 = GraphDefaultChannelColorPrefix + "Level3";
        public const string GraphDefaultChannelColorLevel4 = GraphDefaultChannelColorPrefix + "Level4";
        
        public const string GraphDefaultChannelColorMaximumDistance1 = GraphDefaultChannelColorPrefix + "MaximumDistance1";
        public const string GraphDefaultChannelColorMaximumDistance2 = GraphDefaultChannelColorPrefix + "MaximumDistance2";
        public const string GraphDefaultChannelColorMaximumDistance3 = GraphDefaultChannelColorPrefix + "MaximumDistance3";
        public const string GraphDefaultChannelColorMaximumDistance4 = GraphDefaultChannelColorPrefix + "MaximumDistance4";
        
        public const string GraphDefaultChannelColorMeanVelocity1 = GraphDefaultChannelColorPrefix + "MeanVelocity1";
        public const string GraphDefaultChannelColorMeanVelocity2 = GraphDefaultChannelColorPrefix + "MeanVelocity2";
        public const string GraphDefaultChannelColorMeanVelocity3 = GraphDefaultChannelColorPrefix + "MeanVelocity3";
        public const string GraphDefaultChannelColorMeanVelocity4 = GraphDefaultChannelColorPrefix + "MeanVelocity4";
        
        public const string GraphDefaultChannelColorMeasurementFlag1 = GraphDefaultChannelColorPrefix + "MeasurementFlag1";
        public const string GraphDefaultChannelColorMeasurementFlag2 = GraphDefaultChannelColorPrefix + "MeasurementFlag2";
        public const string GraphDefaultChannelColorMeasurementFlag3 = GraphDefaultChannelColorPrefix + "MeasurementFlag3";
        public const string GraphDefaultChannelColorMeasurementFlag4 = GraphDefaultChannelColorPrefix + "MeasurementFlag4";
        
        /// <summary>
        /// MemoryBattery has one color key, matching its single fill brush key.
        /// </summary>
        public const string GraphDefaultChannelColorMemoryBattery = GraphDefaultChannelColorPrefix + "MemoryBattery";
        
        public const string GraphDefaultChannelColorMinimumDistance1 = GraphDefaultChannelColorPrefix + "MinimumDistance1";
        public const string GraphDefaultChannelColorMinimumDistance2 = GraphDefaultChannelColorPrefix + "MinimumDistance2";
        public const string GraphDefaultChannelColorMinimumDistance3 = GraphDefaultChannelColorPrefix + "MinimumDistance3";
        public const string GraphDefaultChannelColorMinimumDistance4 = GraphDefaultChannelColorPrefix + "MinimumDistance4";

        /// <summary>
        /// The modem pair is again two single keys that differ only in their last word.
        /// </summary>
        public const string GraphDefaultChannelColorModemSignalQuality = GraphDefaultChannelColorPrefix + "ModemSignalQuality";
        public const string GraphDefaultChannelColorModemSignalStrength = GraphDefaultChannelColorPrefix + "ModemSignalStrength";
        
        /// <summary>
        /// NOS1 to NOS4 keep the same capitals as in the fill brush family. A lower-case spelling
        /// would not equal these values.
        /// </summary>
        public const string GraphDefaultChannelColorNOS1 = GraphDefaultChannelColorPrefix + "NOS1";
        public const string GraphDefaultChannelColorNOS2 = GraphDefaultChannelColorPrefix + "NOS2";
        public const string GraphDefaultChannelColorNOS3 = GraphDefaultChannelColorPrefix + "NOS3";
        public const string GraphDefaultChannelColorNOS4 = GraphDefaultChannelColorPrefix + "NOS4";

        public const string GraphDefaultChannelColorOxidationReductionPotential = GraphDefaultChannelColorPrefix + "OxidationReductionPotential";
        
        /// <summary>
        /// PH and PHOrp again share the leading "PH". "GraphDefaultChannelColorPH2" and
        /// "GraphDefaultChannelColorPHOrp2" part at the character after it.
        /// </summary>
        public const string GraphDefaultChannelColorPH1 = GraphDefaultChannelColorPrefix + "PH1";
        public const string GraphDefaultChannelColorPH2 = GraphDefaultChannelColorPrefix + "PH2";
        public const string GraphDefaultChannelColorPH3 = GraphDefaultChannelColorPrefix + "PH3";
        public const string GraphDefaultChannelColorPH4 = GraphDefaultChannelColorPrefix + "PH4";
        
        public const string GraphDefaultChannelColorPHOrp1 = GraphDefaultChannelColorPrefix + "PHOrp1";
        public const string GraphDefaultChannelColorPHOrp2 = GraphDefaultChannelColorPrefix + "PHOrp2";
        public const string GraphDefaultChannelColorPHOrp3 = GraphDefaultChannelColorPrefix + "PHOrp3";
        public const string GraphDefaultChannelColorPHOrp4 = GraphDefaultChannelColorPrefix + "PHOrp4";
        
        public const string GraphDefaultChannelColorPMR1 = GraphDefaultChannelColorPrefix + "PMR1";
        public const string GraphDefaultChannelColorPMR2 = GraphDefaultChannelColorPrefix + "PMR2";
        public const string GraphDefaultChannelColorPMR3 = GraphDefaultChannelColorPrefix + "PMR3";
        public const string GraphDefaultChannelColorPMR4 = GraphDefaultChannelColorPrefix + "PMR4";
        
        public const string GraphDefaultChannelColorPointVelocity1 = GraphDefaultChannelColorPrefix + "PointVelocity1";
        public const string GraphDefaultChannelColorPointVelocity2 = GraphDefaultChannelColorPrefix + "PointVelocity2";
        public const string GraphDefaultChannelColorPointVelocity3 = GraphDefaultChannelColorPrefix + "PointVelocity3";
        public const string GraphDefaultChannelColorPointVelocity4 = GraphDefaultChannelColorPrefix + "PointVelocity4";
        
        /// <summary>
        /// The "9xx" is literal here too. Channel 3 gives "GraphDefaultChannelColorPower9xx3"
        /// exactly.
        /// </summary>
        public const string GraphDefaultChannelColorPower9xx1 = GraphDefaultChannelColorPrefix + "Power9xx1";
        public const string GraphDefaultChannelColorPower9xx2 = GraphDefaultChannelColorPrefix + "Power9xx2";
        public const string GraphDefaultChannelColorPower9xx3 = GraphDefaultChannelColorPrefix + "Power9xx3";
        public const string GraphDefaultChannelColorPower9xx4 = GraphDefaultChannelColorPrefix + "Power9xx4";

        /// <summary>
        /// PowerSupply is a single color key, apart from the Power9xx group.
        /// </summary>
        public const string GraphDefaultChannelColorPowerSupply = GraphDefaultChannelColorPrefix + "PowerSupply";

        public const string GraphDefaultChannelColorProcessTemperature = GraphDefaultChannelColorPrefix + "ProcessTemperature";

        public const string GraphDefaultChannelColorQuality1 = GraphDefaultChannelColorPrefix + "Quality1";
        public const string GraphDefaultChannelColorQuality2 = GraphDefaultChannelColorPrefix + "Quality2";
        public const string GraphDefaultChannelColorQuality3 = GraphDefaultChannelColorPrefix + "Quality3";
        public const string GraphDefaultChannelColorQuality4 = GraphDefaultChannelColorPrefix + "Quality4";
        
        public const string GraphDefaultChannelColorRain1 = GraphDefaultChannelColorPrefix + "Rain1";
        public const string GraphDefaultChannelColorRain2 = GraphDefaultChannelColorPrefix + "Rain2";
        public const string GraphDefaultChannelColorRain3 = GraphDefaultChannelColorPrefix + "Rain3";
        public const string GraphDefaultChannelColorRain4 = GraphDefaultChannelColorPrefix + "Rain4";
        
        public const string GraphDefaultChannelColorRawLevel1 = GraphDefaultChannelColorPrefix + "RawLevel1";
        public const string GraphDefaultChannelColorRawLevel2 = GraphDefaultChannelColorPrefix + "RawLevel2";
        public const string GraphDefaultChannelColorRawLevel3 = GraphDefaultChannelColorPrefix + "RawLevel3";
        public const string GraphDefaultChannelColorRawLevel4 = GraphDefaultChannelColorPrefix + "RawLevel4";
        
        public const string GraphDefaultChannelColorRawVelocity1 = GraphDefaultChannelColorPrefix + "RawVelocity1";
        public const string GraphDefaultChannelColorRawVelocity2 = GraphDefaultChannelColorPrefix + "RawVelocity2";
        public const string GraphDefaultChannelColorRawVelocity3 = GraphDefaultChannelColorPrefix + "RawVelocity3";
        public const string GraphDefaultChannelColorRawVelocity4 = GraphDefaultChannelColorPrefix + "RawVelocity4";

        /// <summary>
        /// RefrigeratorTemperature keeps its place after RawVelocity, as in the fill brush family.
        /// </summary>
        public const string GraphDefaultChannelColorRefrigeratorTemperature = GraphDefaultChannelColorPrefix + "RefrigeratorTemperature";
        
        public const string GraphDefaultChannelColorSurchargeLevel1 = GraphDefaultChannelColorPrefix + "SurchargeLevel1";
        public const string GraphDefaultChannelColorSurchargeLevel2 = GraphDefaultChannelColorPrefix + "SurchargeLevel2";
        public const string GraphDefaultChannelColorSurchargeLevel3 = GraphDefaultChannelColorPrefix + "SurchargeLevel3";
        public const string GraphDefaultChannelColorSurchargeLevel4 = GraphDefaultChannelColorPrefix + "SurchargeLevel4";
        
        public const string GraphDefaultChannelColorSurchargeVelocity1 = GraphDefaultChannelColorPrefix + "SurchargeVelocity1";
        public const string GraphDefaultChannelColorSurchargeVelocity2 = GraphDefaultChannelColorPrefix + "SurchargeVelocity2";
        public const string GraphDefaultChannelColorSurchargeVelocity3 = GraphDefaultChannelColorPrefix + "SurchargeVelocity3";
        public const string GraphDefaultChannelColorSurchargeVelocity4 = GraphDefaultChannelColorPrefix + "SurchargeVelocity4";
        
        public const string GraphDefaultChannelColorSurfaceVelocity1 = GraphDefaultChannelColorPrefix + "SurfaceVelocity1";
        public const string GraphDefaultChannelColorSurfaceVelocity2 = GraphDefaultChannelColorPrefix + "SurfaceVelocity2";
        public const string GraphDefaultChannelColorSurfaceVelocity3 = GraphDefaultChannelColorPrefix + "SurfaceVelocity3";
        public const string GraphDefaultChannelColorSurfaceVelocity4 = GraphDefaultChannelColorPrefix + "SurfaceVelocity4";
        
        /// <summary>
        /// Temperature1 to Temperature4 are the numbered color keys for temperature. The single
        /// temperature keys and the A, B and In forms are separate strings.
        /// </summary>
        public const string GraphDefaultChannelColorTemperature1 = GraphDefaultChannelColorPrefix + "Temperature1";
        public const string GraphDefaultChannelColorTemperature2 = GraphDefaultChannelColorPrefix + "Temperature2";
        public const string GraphDefaultChannelColorTemperature3 = GraphDefaultChannelColorPrefix + "Temperature3";
        public const string GraphDefaultChannelColorTemperature4 = GraphDefaultChannelColorPrefix + "Temperature4";

        public const string GraphDefaultChannelColorVelocity1 = GraphDefaultChannelColorPrefix + "Velocity1";
        public const string GraphDefaultChannelColorVelocity2 = GraphDefaultChannelColorPrefix + "Velocity2";
        public const string GraphDefaultChannelColorVelocity3 = GraphDefaultChannelColorPrefix + "Velocity3";
        public const string GraphDefaultChannelColorVelocity4 = GraphDefaultChannelColorPrefix + "Velocity4";

        /// <summary>
        /// CabinetTemperature begins the entries placed after the alphabetical run, in the same
        /// position as in the fill brush family.
        /// </summary>
        public const string GraphDefaultChannelColorCabinetTemperature = GraphDefaultChannelColorPrefix + "CabinetTemperature";

        /// <summary>
        /// Bins1 to Bins4 are the last numbered color keys.
        /// </summary>
        public const string GraphDefaultChannelColorBins1 = GraphDefaultChannelColorPrefix + "Bins1";
        public const string GraphDefaultChannelColorBins2 = GraphDefaultChannelColorPrefix + "Bins2";
        public const string GraphDefaultChannelColorBins3 = GraphDefaultChannelColorPrefix + "Bins3";
        public const string GraphDefaultChannelColorBins4 = GraphDefaultChannelColorPrefix + "Bins4";

        /// <summary>
        /// The letter keys use literal A and B after the group name.
        /// "GraphDefaultChannelColorVelocityB" is unrelated to "GraphDefaultChannelColorVelocity2".
        /// </summary>
        public const string GraphDefaultChannelColorLevelA = GraphDefaultChannelColorPrefix + "LevelA";
        public const string GraphDefaultChannelColorLevelB = GraphDefaultChannelColorPrefix + "LevelB";
        public const string GraphDefaultChannelColorVelocityA = GraphDefaultChannelColorPrefix + "VelocityA";
        public const string GraphDefaultChannelColorVelocityB = GraphDefaultChannelColorPrefix + "VelocityB";

        /// <summary>
        /// FlowA through PHOrpB finish the color letter variants, matching the fill brush list
        /// entry for entry.
        /// </summary>
        public const string GraphDefaultChannelColorFlowA = GraphDefaultChannelColorPrefix + "FlowA";
        public const string GraphDefaultChannelColorFlowB = GraphDefaultChannelColorPrefix + "FlowB";
        public const string GraphDefaultChannelColorTemperatureA = GraphDefaultChannelColorPrefix + "TemperatureA";
        public const string GraphDefaultChannelColorTemperatureB = GraphDefaultChannelColorPrefix + "TemperatureB";
        public const string GraphDefaultChannelColorPHOrpA = GraphDefaultChannelColorPrefix + "PHOrpA";
        public const string GraphDefaultChannelColorPHOrpB = GraphDefaultChannelColorPrefix + "PHOrpB";

        /// <summary>
        /// The In color keys end in literal "In". VolumeIn is again the only Volume key.
        /// </summary>
        public const string GraphDefaultChannelColorLevelIn = GraphDefaultChannelColorPrefix + "LevelIn";
        public const string GraphDefaultChannelColorVelocityIn = GraphDefaultChannelColorPrefix + "VelocityIn";
        public const string GraphDefaultChannelColorFlowIn = GraphDefaultChannelColorPrefix + "FlowIn";
        public const string GraphDefaultChannelColorTemperatureIn = GraphDefaultChannelColorPrefix + "TemperatureIn";
        public const string GraphDefaultChannelColorPHOrpIn = GraphDefaultChannelColorPrefix + "PHOrpIn";
        /// <summary>
        /// VolumeIn closes the color family. The line style family begins on the next line.
        /// </summary>
        public const string GraphDefaultChannelColorVolumeIn = GraphDefaultChannelColorPrefix + "VolumeIn";

        /// <summary>
        /// The line style family appends the same suffixes to GraphDefaultChannelLineStylePrefix,
        /// so this value is "GraphDefaultChannelLineStyleBestScale1". A suffix such as "Flow2"
        /// therefore names a fill brush, a color and a line style key, one from each prefix.
        /// </summary>
        public const string GraphDefaultChannelLineStyleBestScale1 = GraphDefaultChannelLineStylePrefix + "BestScale1";
        public const string GraphDefaultChannelLineStyleBestScale2 = GraphDefaultChannelLineStylePrefix + "BestScale2";
        public const string GraphDefaultChannelLineStyleBestScale3 = GraphDefaultChannelLineStylePrefix + "BestScale3";
        public const string GraphDefaultChannelLineStyleBestScale4 = GraphDefaultChannelLineStylePrefix + "BestScale4";

        /// <summary>
        /// Conductivity1 to Conductivity4 follow, with "GraphDefaultChannelLineStyleConductivity2"
        /// for channel 2.
        /// </summary>
        public const string GraphDefaultChannelLineStyleConductivity1 = GraphDefaultChannelLineStylePrefix + "Conductivity1";
        public const string GraphDefaultChannelLineStyleConductivity2 = GraphDefaultChannelLineStylePrefix + "Conductivity2";
        public const string GraphDefaultChannelLineStyleConductivity3 = GraphDefaultChannelLineStylePrefix + "Conductivity3";
        public const string GraphDefaultChannelLineStyleConductivity4 = GraphDefaultChannelLineStylePrefix + "Conductivity4";

        /// <summary>
        /// ConductivityTemperature is a single line style key, as in the other two families.
        /// </summary>
        public const string GraphDefaultChannelLineStyleConductivityTemperature = GraphDefaultChannelLineStylePrefix + "ConductivityTemperature";
        
        public const string GraphDefaultChannelLineStyleDissolvedOxygen = GraphDefaultChannelLineStylePrefix + "DissolvedOxygen";
        public const string GraphDefaultChannelLineStyleDissolvedOxygenTemperature = GraphDefaultChannelLineStylePrefix + "DissolvedOxygenTemperature";

        /// <summary>
        /// Distance and DistanceReadingCount stay separate groups here.
        /// "GraphDefaultChannelLineStyleDistance1" is the start of
        /// "GraphDefaultChannelLineStyleDistanceReadingCount1" only up to the digit.
        /// </summary>
        public const string GraphDefaultChannelLineStyleDistance1 = GraphDefaultChannelLineStylePrefix + "Distance1";
        public const string GraphDefaultChannelLineStyleDistance2 = GraphDefaultChannelLineStylePrefix + "Distance2";
        public const string GraphDefaultChannelLineStyleDistance3 = GraphDefaultChannelLineStylePrefix + "Distance3";
        public const string GraphDefaultChannelLineStyleDistance4 = GraphDefaultChannelLineStylePrefix + "Distance4";

        public const string GraphDefaultChannelLineStyleDistanceReadingCount1 = GraphDefaultChannelLineStylePrefix + "DistanceReadingCount1";
        public const string GraphDefaultChannelLineStyleDistanceReadingCount2 = GraphDefaultChannelLineStylePrefix + "DistanceReadingCount2";
        public const string GraphDefaultChannelLineStyleDistanceReadingCount3 = GraphDefaultChannelLineStylePrefix + "DistanceReadingCount3";
        public const string GraphDefaultChannelLineStyleDistanceReadingCount4 = GraphDefaultChannelLineStylePrefix + "DistanceReadingCount4";

        public const string GraphDefaultChannelLineStyleFlow1 = GraphDefaultChannelLineStylePrefix + "Flow1";
        public const string GraphDefaultChannelLineStyleFlow2 = GraphDefaultChannelLineStylePrefix + "Flow2";
        public const string GraphDefaultChannelLineStyleFlow3 = GraphDefaultChannelLineStylePrefix + "Flow3";
        public const string GraphDefaultChannelLineStyleFlow4 = GraphDefaultChannelLineStylePrefix + "Flow4";

        public const string GraphDefaultChannelLineStyleGain1 = GraphDefaultChannelLineStylePrefix + "Gain1";
        public const string GraphDefaultChannelLineStyleGain2 = GraphDefaultChannelLineStylePrefix + "Gain2";
        public const string GraphDefaultChannelLineStyleGain3 = GraphDefaultChannelLineStylePrefix + "Gain3";
        public const string GraphDefaultChannelLineStyleGain4 = GraphDefaultChannelLineStylePrefix + "Gain4";

        /// <summary>
        /// Input again runs from 1 to 7 in this family, so GraphDefaultChannelLineStyleInput7
        /// exists while no Level7 or Flow7 key does.
        /// </summary>
        public const string GraphDefaultChannelLineStyleInput1 = GraphDefaultChannelLineStylePrefix + "Input1";
        public const string GraphDefaultChannelLineStyleInput2 = GraphDefaultChannelLineStylePrefix + "Input2";
        public const string GraphDefaultChannelLineStyleInput3 = GraphDefaultChannelLineStylePrefix + "Input3";
        public const string GraphDefaultChannelLineStyleInput4 = GraphDefaultChannelLineStylePrefix + "Input4";
        public const string GraphDefaultChannelLineStyleInput5 = GraphDefaultChannelLineStylePrefix + "Input5";
        public const string GraphDefaultChannelLineStyleInput6 = GraphDefaultChannelLineStylePrefix + "Input6";
        public const string GraphDefaultChannelLineStyleInput7 = GraphDefaultChannelLineStylePrefix + "Input7";
        
        /// <summary>
        /// The InputChannel line style keys run from A1 to G4, with the letter before the digit, as
        /// in the other families.
        /// </summary>
        public const string GraphDefaultChannelLineStyleInputChannelA1 = GraphDefaultChannelLineStylePrefix + "InputChannelA1";
        public const string GraphDefaultChannelLineStyleInputChannelA2 = GraphDefaultChannelLineStylePrefix + "InputChannelA2";
        public const string GraphDefaultChannelLineStyleInputChannelA3 = GraphDefaultChannelLineStylePrefix + "InputChannelA3";
        public const string GraphDefaultChannelLineStyleInputChannelA4 = GraphDefaultChannelLineStylePrefix + "InputChannelA4";

        public const string GraphDefaultChannelLineStyleInputChannelB1 = GraphDefaultChannelLineStylePrefix + "InputChannelB1";
        public const string GraphDefaultChannelLineStyleInputChannelB2 = GraphDefaultChannelLineStylePrefix + "InputChannelB2";
        public const string GraphDefaultChannelLineStyleInputChannelB3 = GraphDefaultChannelLineStylePrefix + "InputChannelB3";
        public const string GraphDefaultChannelLineStyleInputChannelB4 = GraphDefaultChannelLineStylePrefix + "InputChannelB4";
        
        public const string GraphDefaultChannelLineStyleInputChannelC1 = GraphDefaultChannelLineStylePrefix + "InputChannelC1";
        public const string GraphDefaultChannelLineStyleInputChannelC2 = GraphDefaultChannelLineStylePrefix + "InputChannelC2";
        public const string GraphDefaultChannelLineStyleInputChannelC3 = GraphDefaultChannelLineStylePrefix + "InputChannelC3";
        public const string GraphDefaultChannelLineStyleInputChannelC4 = GraphDefaultChannelLineStylePrefix + "InputChannelC4";
        
        public const string GraphDefaultChannelLineStyleInputChannelD1 = GraphDefaultChannelLineStylePrefix + "InputChannelD1";
        public const string GraphDefaultChannelLineStyleInputChannelD2 = GraphDefaultChannelLineStylePrefix + "InputChannelD2";
        public const string GraphDefaultChannelLineStyleInputChannelD3 = GraphDefaultChannelLineStylePrefix + "InputChannelD3";
        public const string GraphDefaultChannelLineStyleInputChannelD4 = GraphDefaultChannelLineStylePrefix + "InputChannelD4";
        
        public const string GraphDefaultChannelLineStyleInputChannelE1 = GraphDefaultChannelLineStylePrefix + "InputChannelE1";
        public const string GraphDefaultChannelLineStyleInputChannelE2 = GraphDefaultChannelLineStylePrefix + "InputChannelE2";
        public const string GraphDefaultChannelLineStyleInputChannelE3 = GraphDefaultChannelLineStylePrefix + "InputChannelE3";
        public const string GraphDefaultChannelLineStyleInputChannelE4 = GraphDefaultChannelLineStylePrefix + "InputChannelE4";
        
        public const string GraphDefaultChannelLineStyleInputChannelF1 = GraphDefaultChannelLineStylePrefix + "InputChannelF1";
        public const string GraphDefaultChannelLineStyleInputChannelF2 = GraphDefaultChannelLineStylePrefix + "InputChannelF2";
        public const string GraphDefaultChannelLineStyleInputChannelF3 = GraphDefaultChannelLineStylePrefix + "InputChannelF3";
        public const string GraphDefaultChannelLineStyleInputChannelF4 = GraphDefaultChannelLineStylePrefix + "InputChannelF4";
        
        public const string GraphDefaultChannelLineStyleInputChannelG1 = GraphDefaultChannelLineStylePrefix + "InputChannelG1";
        public const string GraphDefaultChannelLineStyleInputChannelG2 = GraphDefaultChannelLineStylePrefix + "InputChannelG2";
        public const string GraphDefaultChannelLineStyleInputChannelG3 = GraphDefaultChannelLineStylePrefix + "InputChannelG3";
        public const string GraphDefaultChannelLineStyleInputChannelG4 = GraphDefaultChannelLineStylePrefix + "InputChannelG4";

        /// <summary>
        /// Level1 to Level4 head the Level line style names. LevelA, LevelB and LevelIn come near
        /// the end.
        /// </summary>
        public const string GraphDefaultChannelLineStyleLevel1 = GraphDefaultChannelLineStylePrefix + "Level1";
        public const string GraphDefaultChannelLineStyleLevel2 = GraphDefaultChannelLineStylePrefix + "Level2";
        public const string GraphDefaultChannelLineStyleLevel3 = GraphDefaultChannelLineStylePrefix + "Level3";
        public const string GraphDefaultChannelLineStyleLevel4 = GraphDefaultChannelLineStylePrefix + "Level4";
        
        public const string GraphDefaultChannelLineStyleMaximumDistance1 = GraphDefaultChannelLineStylePrefix + "MaximumDistance1";
        public const string GraphDefaultChannelLineStyleMaximumDistance2 = GraphDefaultChannelLineStylePrefix + "MaximumDistance2";
        public const string GraphDefaultChannelLineStyleMaximumDistance3 = GraphDefaultChannelLineStylePrefix + "MaximumDistance3";
        public const string GraphDefaultChannelLineStyleMaximumDistance4 = GraphDefaultChannelLineStylePrefix + "MaximumDistance4";
        
        public const string GraphDefaultChannelLineStyleMeanVelocity1 = GraphDefaultChannelLineStylePrefix + "MeanVelocity1";
        public const string GraphDefaultChannelLineStyleMeanVelocity2 = GraphDefaultChannelLineStylePrefix + "MeanVelocity2";
        public const string GraphDefaultChannelLineStyleMeanVelocity3 = GraphDefaultChannelLineStylePrefix + "MeanVelocity3";
        public const string GraphDefaultChannelLineStyleMeanVelocity4 = GraphDefaultChannelLineStylePrefix + "MeanVelocity4";
        
        public const string GraphDefaultChannelLineStyleMeasurementFlag1 = GraphDefaultChannelLineStylePrefix + "MeasurementFlag1";
        public const string GraphDefaultChannelLineStyleMeasurementFlag2 = GraphDefaultChannelLineStylePrefix + "MeasurementFlag2";
        public const string GraphDefaultChannelLineStyleMeasurementFlag3 = GraphDefaultChannelLineStylePrefix + "MeasurementFlag3";
        public const string GraphDefaultChannelLineStyleMeasurementFlag4 = GraphDefaultChannelLineStylePrefix + "MeasurementFlag4";
        
        /// <summary>
        /// MemoryBattery has a single line style key, completing its one-key-per-family set.
        /// </summary>
        public const string GraphDefaultChannelLineStyleMemoryBattery = GraphDefaultChannelLineStylePrefix + "MemoryBattery";
        
        public const string GraphDefaultChannelLineStyleMinimumDistance1 = GraphDefaultChannelLineStylePrefix + "MinimumDistance1";
        public const string GraphDefaultChannelLineStyleMinimumDistance2 = GraphDefaultChannelLineStylePrefix + "MinimumDistance2";
        public const string GraphDefaultChannelLineStyleMinimumDistance3 = GraphDefaultChannelLineStylePrefix + "MinimumDistance3";
        public const string GraphDefaultChannelLineStyleMinimumDistance4 = GraphDefaultChannelLineStylePrefix + "MinimumDistance4";

        public const string GraphDefaultChannelLineStyleModemSignalQuality = GraphDefaultChannelLineStylePrefix + "ModemSignalQuality";
        public const string GraphDefaultChannelLineStyleModemSignalStrength = GraphDefaultChannelLineStylePrefix + "ModemSignalStrength";
        
        /// <summary>
        /// NOS1 to NOS4 keep their capitals in this family too.
        /// </summary>
        public const string GraphDefaultChannelLineStyleNOS1 = GraphDefaultChannelLineStylePrefix + "NOS1";
        public const string GraphDefaultChannelLineStyleNOS2 = GraphDefaultChannelLineStylePrefix + "NOS2";
        public const string GraphDefaultChannelLineStyleNOS3 = GraphDefaultChannelLineStylePrefix + "NOS3";
        public const string GraphDefaultChannelLineStyleNOS4 = GraphDefaultChannelLineStylePrefix + "NOS4";

        public const string GraphDefaultChannelLineStyleOxidationReductionPotential = GraphDefaultChannelLineStylePrefix + "OxidationReductionPotential";
        
        /// <summary>
        /// PH and PHOrp remain separate groups that share the leading "PH".
        /// </summary>
        public const string GraphDefaultChannelLineStylePH1 = GraphDefaultChannelLineStylePrefix + "PH1";
        public const string GraphDefaultChannelLineStylePH2 = GraphDefaultChannelLineStylePrefix + "PH2";
        public const string GraphDefaultChannelLineStylePH3 = GraphDefaultChannelLineStylePrefix + "PH3";
        public const string GraphDefaultChannelLineStylePH4 = GraphDefaultChannelLineStylePrefix + "PH4";
        
        public const string GraphDefaultChannelLineStylePHOrp1 = GraphDefaultChannelLineStylePrefix + "PHOrp1";
        public const string GraphDefaultChannelLineStylePHOrp2 = GraphDefaultChannelLineStylePrefix + "PHOrp2";
        public const string GraphDefaultChannelLineStylePHOrp3 = GraphDefaultChannelLineStylePrefix + "PHOrp3";
        public const string GraphDefaultChannelLineStylePHOrp4 = GraphDefaultChannelLineStylePrefix + "PHOrp4";
        
        public const string GraphDefaultChannelLineStylePMR1 = GraphDefaultChannelLineStylePrefix + "PMR1";
        public const string GraphDefaultChannelLineStylePMR2 = GraphDefaultChannelLineStylePrefix + "PMR2";
        public const string GraphDefaultChannelLineStylePMR3 = GraphDefaultChannelLineStylePrefix + "PMR3";
        public const string GraphDefaultChannelLineStylePMR4 = GraphDefaultChannelLineStylePrefix + "PMR4";
        
        public const string GraphDefaultChannelLineStylePointVelocity1 = GraphDefaultChannelLineStylePrefix + "PointVelocity1";
        public const string GraphDefaultChannelLineStylePointVelocity2 = GraphDefaultChannelLineStylePrefix + "PointVelocity2";
        public const string GraphDefaultChannelLineStylePointVelocity3 = GraphDefaultChannelLineStylePrefix + "PointVelocity3";
        public const string GraphDefaultChannelLineStylePointVelocity4 = GraphDefaultChannelLineStylePrefix + "PointVelocity4";
        
        /// <summary>
        /// "9xx" is literal text again. Channel 1 gives "GraphDefaultChannelLineStylePower9xx1".
        /// </summary>
        public const string GraphDefaultChannelLineStylePower9xx1 = GraphDefaultChannelLineStylePrefix + "Power9xx1";
        public const string GraphDefaultChannelLineStylePower9xx2 = GraphDefaultChannelLineStylePrefix + "Power9xx2";
        public const string GraphDefaultChannelLineStylePower9xx3 = GraphDefaultChannelLineStylePrefix + "Power9xx3";
        public const string GraphDefaultChannelLineStylePower9xx4 = GraphDefaultChannelLineStylePrefix + "Power9xx4";

        /// <summary>
        /// PowerSupply is a single line style key, separate from Power9xx.
        /// </summary>
        public const string GraphDefaultChannelLineStylePowerSupply = GraphDefaultChannelLineStylePrefix + "PowerSupply";

        public const string GraphDefaultChannelLineStyleProcessTemperature = GraphDefaultChannelLineStylePrefix + "ProcessTemperature";

        public const string GraphDefaultChannelLineStyleQuality1 = GraphDefaultChannelLineStylePrefix + "Quality1";
        public const string GraphDefaultChannelLineStyleQuality2 = GraphDefaultChannelLineStylePrefix + "Quality2";
        public const string GraphDefaultChannelLineStyleQuality3 = GraphDefaultChannelLineStylePrefix + "Quality3";
        public const string GraphDefaultChannelLineStyleQuality4 = GraphDefaultChannelLineStylePrefix + "Quality4";
        
        public const string GraphDefaultChannelLineStyleRain1 = GraphDefaultChannelLineStylePrefix + "Rain1";
        public const string GraphDefaultChannelLineStyleRain2 = GraphDefaultChannelLineStylePrefix + "Rain2";
        public const string GraphDefaultChannelLineStyleRain3 = GraphDefaultChannelLineStylePrefix + "Rain3";
        public const string GraphDefaultChannelLineStyleRain4 = GraphDefaultChannelLineStylePrefix + "Rain4";
        
        public const string GraphDefaultChannelLineStyleRawLevel1 = GraphDefaultChannelLineStylePrefix + "RawLevel1";
        public const string GraphDefaultChannelLineStyleRawLevel2 = GraphDefaultChannelLineStylePrefix + "RawLevel2";
        public const string GraphDefaultChannelLineStyleRawLevel3 = GraphDefaultChannelLineStylePrefix + "RawLevel3";
        public const string GraphDefaultChannelLineStyleRawLevel4 = GraphDefaultChannelLineStylePrefix + "RawLevel4";
        
        public const string GraphDefaultChannelLineStyleRawVelocity1 = GraphDefaultChannelLineStylePrefix + "RawVelocity1";
        public const string GraphDefaultChannelLineStyleRawVelocity2 = GraphDefaultChannelLineStylePrefix + "RawVelocity2";
        public const string GraphDefaultChannelLineStyleRawVelocity3 = GraphDefaultChannelLineStylePrefix + "RawVelocity3";
        public const string GraphDefaultChannelLineStyleRawVelocity4 = GraphDefaultChannelLineStylePrefix + "RawVelocity4";

        /// <summary>
        /// RefrigeratorTemperature sits at the same alphabetical place as in the other families.
        /// </summary>
        public const string GraphDefaultChannelLineStyleRefrigeratorTemperature = GraphDefaultChannelLineStylePrefix + "RefrigeratorTemperature";
        
        public const string GraphDefaultChannelLineStyleSurchargeLevel1 = GraphDefaultChannelLineStylePrefix + "SurchargeLevel1";
        public const string GraphDefaultChannelLineStyleSurchargeLevel2 = GraphDefaultChannelLineStylePrefix + "SurchargeLevel2";
        public const string GraphDefaultChannelLineStyleSurchargeLevel3 = GraphDefaultChannelLineStylePrefix + "SurchargeLevel3";
        public const string GraphDefaultChannelLineStyleSurchargeLevel4 = GraphDefaultChannelLineStylePrefix + "SurchargeLevel4";
        
        public const string GraphDefaultChannelLineStyleSurchargeVelocity1 = GraphDefaultChannelLineStylePrefix + "SurchargeVelocity1";
        public const string GraphDefaultChannelLineStyleSurchargeVelocity2 = GraphDefaultChannelLineStylePrefix + "SurchargeVelocity2";
        public const string GraphDefaultChannelLineStyleSurchargeVelocity3 = GraphDefaultChannelLineStylePrefix + "SurchargeVelocity3";
        public const string GraphDefaultChannelLineStyleSurchargeVelocity4 = GraphDefaultChannelLineStylePrefix + "SurchargeVelocity4";
        
        public const string GraphDefaultChannelLineStyleSurfaceVelocity1 = GraphDefaultChannelLineStylePrefix + "SurfaceVelocity1";
        public const string GraphDefaultChannelLineStyleSurfaceVelocity2 = GraphDefaultChannelLineStylePrefix + "SurfaceVelocity2";
        public const string GraphDefaultChannelLineStyleSurfaceVelocity3 = GraphDefaultChannelLineStylePrefix + "SurfaceVelocity3";
        public const string GraphDefaultChannelLineStyleSurfaceVelocity4 = GraphDefaultChannelLineStylePrefix + "SurfaceVelocity4";
        
        /// <summary>
        /// Temperature1 to Temperature4 are the numbered line style temperature keys.
        /// </summary>
        public const string GraphDefaultChannelLineStyleTemperature1 = GraphDefaultChannelLineStylePrefix + "Temperature1";
        public const string GraphDefaultChannelLineStyleTemperature2 = GraphDefaultChannelLineStylePrefix + "Temperature2";
        public const string GraphDefaultChannelLineStyleTemperature3 = GraphDefaultChannelLineStylePrefix + "Temperature3";
        public const string GraphDefaultChannelLineStyleTemperature4 = GraphDefaultChannelLineStylePrefix + "Temperature4";

        public const string GraphDefaultChannelLineStyleVelocity1 = GraphDefaultChannelLineStylePrefix + "Velocity1";
        public const string GraphDefaultChannelLineStyleVelocity2 = GraphDefaultChannelLineStylePrefix + "Velocity2";
        public const string GraphDefaultChannelLineStyleVelocity3 = GraphDefaultChannelLineStylePrefix + "Velocity3";
        public const string GraphDefaultChannelLineStyleVelocity4 = GraphDefaultChannelLineStylePrefix + "Velocity4";

        /// <summary>
        /// CabinetTemperature starts the entries after the alphabetical run, matching the other two
        /// families.
        /// </summary>
        public const string GraphDefaultChannelLineStyleCabinetTemperature = GraphDefaultChannelLineStylePrefix + "CabinetTemperature";

        /// <summary>
        /// Bins1 to Bins4 are the last numbered line style keys.
        /// </summary>
        public const string GraphDefaultChannelLineStyleBins1 = GraphDefaultChannelLineStylePrefix + "Bins1";
        public const string GraphDefaultChannelLineStyleBins2 = GraphDefaultChannelLineStylePrefix + "Bins2";
        public const string GraphDefaultChannelLineStyleBins3 = GraphDefaultChannelLineStylePrefix + "Bins3";
        public const string GraphDefaultChannelLineStyleBins4 = GraphDefaultChannelLineStylePrefix + "Bins4";

        /// <summary>
        /// The letter variants use literal A and B, as in the fill brush and color families.
        /// </summary>
        public const string GraphDefaultChannelLineStyleLevelA = GraphDefaultChannelLineStylePrefix + "LevelA";
        public const string GraphDefaultChannelLineStyleLevelB = GraphDefaultChannelLineStylePrefix + "LevelB";
        public const string GraphDefaultChannelLineStyleVelocityA = GraphDefaultChannelLineStylePrefix + "VelocityA";
        public const string GraphDefaultChannelLineStyleVelocityB = GraphDefaultChannelLineStylePrefix + "VelocityB";

        public const string GraphDefaultChannelLineStyleFlowA = GraphDefaultChannelLineStylePrefix + "FlowA";
        public const string GraphDefaultChannelLineStyleFlowB = GraphDefaultChannelLineStylePrefix + "FlowB";
        public const string GraphDefaultChannelLineStyleTemperatureA = GraphDefaultChannelLineStylePrefix + "TemperatureA";
        public const string GraphDefaultChannelLineStyleTemperatureB = GraphDefaultChannelLineStylePrefix + "TemperatureB";
        public const string GraphDefaultChannelLineStylePHOrpA = GraphDefaultChannelLineStylePrefix + "PHOrpA";
        public const string GraphDefaultChannelLineStylePHOrpB = GraphDefaultChannelLineStylePrefix + "PHOrpB";

        /// <summary>
        /// The In keys close the per-channel families. VolumeIn is again the only Volume key.
        /// </summary>
        public const string GraphDefaultChannelLineStyleLevelIn = GraphDefaultChannelLineStylePrefix + "LevelIn";
        public const string GraphDefaultChannelLineStyleVelocityIn = GraphDefaultChannelLineStylePrefix + "VelocityIn";
        public const string GraphDefaultChannelLineStyleFlowIn = GraphDefaultChannelLineStylePrefix + "FlowIn";
        public const string GraphDefaultChannelLineStyleTemperatureIn = GraphDefaultChannelLineStylePrefix + "TemperatureIn";
        public const string GraphDefaultChannelLineStylePHOrpIn = GraphDefaultChannelLineStylePrefix + "PHOrpIn";
        /// <summary>
        /// VolumeIn is the last key built from a prefix. The rest of the class holds whole literal
        /// strings.
        /// </summary>
        public const string GraphDefaultChannelLineStyleVolumeIn = GraphDefaultChannelLineStylePrefix + "VolumeIn";
        
        /// <summary>
        /// From here each constant names one setting with a literal value, not a prefix plus a
        /// suffix. The X and Y grid line keys form a pair that differs only in the axis letter.
        /// </summary>
        public const string GraphShowXAxisGridLines = "GraphShowXAxisGridLines";
		public const string GraphShowYAxisGridLines = "GraphShowYAxisGridLines";
		/// <summary>
		/// GraphCustomSubtitle and GraphSubtitleOption are separate names, as are GraphCustomTitle
		/// and GraphTitleOption below. The title pair is listed after GraphTimeAxisFormat, not
		/// beside the subtitle pair.
		/// </summary>
		public const string GraphCustomSubtitle = "GraphCustomSubtitle";
		public const string GraphSubtitleOption = "GraphSubtitleOption";
        /// <summary>
        /// GraphTimeAxisFormat is a single graph-wide key, independent of the per-channel families
        /// above.
        /// </summary>
        public const string GraphTimeAxisFormat = "GraphTimeAxisFormat";
        public const string GraphCustomTitle = "GraphCustomTitle";
		public const string GraphTitleOption = "GraphTitleOption";
		/// <summary>
		/// GraphScatterPlotPointColor does not begin with GraphDefaultChannelColorPrefix, so it
		/// stands outside the per-channel color family despite naming a color.
		/// </summary>
		public const string GraphScatterPlotPointColor = "GraphScatterPlotPointColor";
        /// <summary>
        /// The three localization keys share the leading "Localization" and differ in their last
        /// word: Language, DecimalSymbol and TimeFormat.
        /// </summary>
        public const string LocalizationLanguage = "LocalizationLanguage";
        public const string LocalizationDecimalSymbol = "LocalizationDecimalSymbol";
        public const string LocalizationTimeFormat = "LocalizationTimeFormat";
        /// <summary>
        /// This literal equals PreferredDisplayUnitsForPrefix + "Length", and the keys down to
        /// Temperature have the same shape. They share the prefix that the device-type keys use, as
        /// in "PreferredDisplayUnitsForAS950". A device type named Length, Rain, Velocity, Flow,
        /// Volume or Temperature would give the same string as one of these keys, so device type
        /// names must stay distinct from these quantity names.
        /// </summary>
        public const string PreferredDisplayUnitsForLength = "PreferredDisplayUnitsForLength";
		public const string PreferredDisplayUnitsForRain = "PreferredDisplayUnitsForRain";
		public const string PreferredDisplayUnitsForVelocity = "PreferredDisplayUnitsForVelocity";
		public const string PreferredDisplayUnitsForFlow = "PreferredDisplayUnitsForFlow";
		public const string PreferredDisplayUnitsForVolume = "PreferredDisplayUnitsForVolume";
		public const string PreferredDisplayUnitsForTemperature = "PreferredDisplayUnitsForTemperature";
        /// <summary>
        /// DefaultLogChannelUnitOption stands apart from the PreferredDisplayUnitsFor keys and does
        /// not begin with that prefix.
        /// </summary>
        public const string DefaultLogChannelUnitOption = "DefaultLogChannelUnitOption";
		/// <summary>
		/// The AS950 keys cover download type, export type, firmware folder and USB import
		/// destination folder. The device name is written into each literal rather than added from
		/// a prefix.
		/// </summary>
		public const string AS950DownloadType = "AS950DownloadType";
		public const string AS950ExportType = "AS950ExportType";
        public const string AS950FirmwareFileFolder = "AS950FirmwareFileFolder";
        public const string AS950USBImportDestinationFileFolder = "AS950USBImportDestinationFileFolder";
		/// <summary>
		/// The FS950 keys repeat the AS950 set and add FS950USBImportSettingsDestinationFileFolder,
		/// a second USB import folder key with no AS950 counterpart.
		/// </summary>
		public const string FS950DownloadType = "FS950DownloadType";
		public const string FS950ExportType = "FS950ExportType";
        public const string FS950FirmwareFileFolder = "FS950FirmwareFileFolder";
        public const string FS950USBImportDestinationFileFolder = "FS950USBImportDestinationFileFolder";
        public const string FS950USBImportSettingsDestinationFileFolder = "FS950USBImportSettingsDestinationFileFolder";
        /// <summary>
        /// The FL900 keys cover download type, export type and firmware folder, with no USB import
        /// folder key among these constants.
        /// </summary>
        public const string FL900DownloadType = "FL900DownloadType";
        public const string FL900ExportType = "FL900ExportType";
        public const string FL900FirmwareFileFolder = "FL900FirmwareFileFolder";
        /// <summary>
        /// AutoExportEnabled is a single key whose field name and value are the same text.
        /// </summary>
        public const string AutoExportEnabled = "AutoExportEnabled";
        /// <summary>
        /// The constant is named OpenFileAfterDownloadOption, but its value is
        /// "OpenFileAfterDownload", without "Option". The value, not the field name, must match the
        /// specification name. Renaming the field leaves the setting unchanged, while editing the
        /// string changes which setting it names.
        /// </summary>
        public const string OpenFileAfterDownloadOption = "OpenFileAfterDownload";
		/// <summary>
		/// AutoExportFolder likewise holds "ExportFolder". The specification name lacks the "Auto"
		/// part, so it differs from the field name.
		/// </summary>
		public const string AutoExportFolder = "ExportFolder";
        /// <summary>
        /// DataFileFolder and ProgramSettingsFolder are single folder keys whose field names and
        /// values are the same text.
        /// </summary>
        public const string DataFileFolder = "DataFileFolder";
        public const string ProgramSettingsFolder = "ProgramSettingsFolder";
		/// <summary>
		/// The two startup keys share the leading "ApplicationSettingStartup" and differ only in
		/// their last word, Option against Section.
		/// </summary>
		public const string ApplicationSettingStartupOption = "ApplicationSettingStartupOption";
        public const string ApplicationSettingStartupSection = "ApplicationSettingStartupSection";
        /// <summary>
        /// ToolTipMessageOption is a single key whose field name and value are the same text.
        /// </summary>
        public const string ToolTipMessageOption = "ToolTipMessageOption";
		/// <summary>
		/// ApplicationFirstRun is the last key. In this block of literal keys the field name
		/// matches the value except for OpenFileAfterDownloadOption and AutoExportFolder.
		/// </summary>
		public const string ApplicationFirstRun = "ApplicationFirstRun";
    }
}
