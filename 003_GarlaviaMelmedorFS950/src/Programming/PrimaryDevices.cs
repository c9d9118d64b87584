/*
 * Builds the primary-device choices offered for a sensor type, turns each PrimaryDeviceType into a
 * display string from the Resources class, and creates the WPF view for a chosen device type, with
 * a fresh view model as its DataContext. GetSupportedPrimaryDevices calls GetName for every entry
 * it adds, so every type it lists must have a case in GetName or the whole call throws. Every type
 * it lists also has a case in CreateView, though some of those cases return null instead of a
 * view. The methods hold no state, and each call builds new lists, views and view models.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Garlavia.Melmedor.FS950.Exceptions;
using Garlavia.Melmedor.FS950.ViewModels.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices;
using Garlavia.Melmedor.PrimaryDevice;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Programming
{
    /// <summary>
    /// Class providing the supported primary devices, their names and their views.
    /// </summary>
    public static class PrimaryDevices
    {
        /// <summary>
        /// function to get supported primary devices.
        /// </summary>
        /// <param name="sensorType">sensor type.</param>
        /// <param name="version">version.</param>
        /// <returns>supported primary devices.</returns>
        public static List<PrimaryDeviceInfo> GetSupportedPrimaryDevices(SensorType sensorType, uint version = 0)
        {
            // Starts as null and is replaced only by the two case groups below. The switch has no
            // default, so any other SensorType value makes the method return null rather than an
            // empty list or an exception, and callers have to check for that.
            List<PrimaryDeviceInfo> primaryDeviceInfoList = null;

            // Several SensorType values share one case body through stacked labels, so moving a
            // sensor type into an existing group only needs another label.
            switch (sensorType)
            {
                // These four sensor types are offered LevelOnlyStd alone. GetName shows it with
                // the None resource text and CreateView returns null for it, so picking the only
                // option here yields no device-specific settings view.
                case SensorType.Laser:
                case SensorType.UBand:
                case SensorType.XBand:
                case SensorType.KBand:
                    // A new list is built on each call, so a caller may add, remove or reorder
                    // entries without changing what later calls return.
                    primaryDeviceInfoList = new List<PrimaryDeviceInfo>
                    {
                        new PrimaryDeviceInfo(PrimaryDeviceType.LevelOnlyStd, PrimaryDeviceType.LevelOnlyStd.GetName(), PrimaryDeviceCategory.LevelOnly),
                    };

                    break;
                // These five sensor types share the full list: LevelOnlyStd plus every
                // area-velocity, flume, head-flow, Manning, nozzle, weir and power-equation type
                // that GetName has a case for.
                case SensorType.FlowStick:
                case SensorType.GammaFlowStick:
                case SensorType.MultitrodeSmall4Inch:
                case SensorType.MultitrodeSmall6Inch:
                case SensorType.PortableSmall:
                    // Thirty-seven entries come in a fixed order, which is the order the caller
                    // receives: LevelOnlyStd first, then five AreaVelocity, seventeen Flume, one
                    // StreamChannel, four ManningPipe, two Nozzle, six Weir and one PowerEquation
                    // entry. Each entry stores the type, its GetName text and a category. A
                    // PrimaryDeviceType added here therefore also needs a GetName case, or
                    // building the list throws FS950Exception. AVLevelArea sits in the
                    // AreaVelocity category beside the shaped channels, and HeadFlowTable is the
                    // only StreamChannel entry.
                    primaryDeviceInfoList = new List<PrimaryDeviceInfo>
                    {
                        new PrimaryDeviceInfo(PrimaryDeviceType.LevelOnlyStd, PrimaryDeviceType.LevelOnlyStd.GetName(), PrimaryDeviceCategory.LevelOnly),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AreaVelocityCircular, PrimaryDeviceType.AreaVelocityCircular.GetName(), PrimaryDeviceCategory.AreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AVLevelArea, PrimaryDeviceType.AVLevelArea.GetName(), PrimaryDeviceCategory.AreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AreaVelocityRectangular, PrimaryDeviceType.AreaVelocityRectangular.GetName(), PrimaryDeviceCategory.AreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AreaVelocityTrapezoidal, PrimaryDeviceType.AreaVelocityTrapezoidal.GetName(), PrimaryDeviceCategory.AreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AreaVelocityUShape, PrimaryDeviceType.AreaVelocityUShape.GetName(), PrimaryDeviceCategory.AreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeBritishRectangular, PrimaryDeviceType.FlumeBritishRectangular.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeCutThroat, PrimaryDeviceType.FlumeCutThroat.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeHLarge, PrimaryDeviceType.FlumeHLarge.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeHMedium, PrimaryDeviceType.FlumeHMedium.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeHSmall, PrimaryDeviceType.FlumeHSmall.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeLeopoldLagco, PrimaryDeviceType.FlumeLeopoldLagco.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeMontana, PrimaryDeviceType.FlumeMontana.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumePalmerBowlus, PrimaryDeviceType.FlumePalmerBowlus.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeParshall, PrimaryDeviceType.FlumeParshall.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeRBC, PrimaryDeviceType.FlumeRBC.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeSanDimas, PrimaryDeviceType.FlumeSanDimas.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeTrapezoidal12Inch45Degree, PrimaryDeviceType.FlumeTrapezoidal12Inch45Degree.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeTrapezoidal2Inch45Degree, PrimaryDeviceType.FlumeTrapezoidal2Inch45Degree.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeTrapezoidal8Inch60Degree, PrimaryDeviceType.FlumeTrapezoidal8Inch60Degree.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeTrapezoidalLarge60Degree, PrimaryDeviceType.FlumeTrapezoidalLarge60Degree.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeTrapezoidalSmall60Degree, PrimaryDeviceType.FlumeTrapezoidalSmall60Degree.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeTrapezoidalXLarge60Degree, PrimaryDeviceType.FlumeTrapezoidalXLarge60Degree.GetName(), PrimaryDeviceCategory.Flume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.HeadFlowTable, PrimaryDeviceType.HeadFlowTable.GetName(), PrimaryDeviceCategory.StreamChannel),
                        new PrimaryDeviceInfo(PrimaryDeviceType.ManningCircular, PrimaryDeviceType.ManningCircular.GetName(), PrimaryDeviceCategory.ManningPipe),
                        new PrimaryDeviceInfo(PrimaryDeviceType.ManningRectangular, PrimaryDeviceType.ManningRectangular.GetName(), PrimaryDeviceCategory.ManningPipe),
                        new PrimaryDeviceInfo(PrimaryDeviceType.ManningTrapezoidal, PrimaryDeviceType.ManningTrapezoidal.GetName(), PrimaryDeviceCategory.ManningPipe),
                        new PrimaryDeviceInfo(PrimaryDeviceType.ManningUShape, PrimaryDeviceType.ManningUShape.GetName(), PrimaryDeviceCategory.ManningPipe),
                        new PrimaryDeviceInfo(PrimaryDeviceType.NozzleCalifornia, PrimaryDeviceType.NozzleCalifornia.GetName(), PrimaryDeviceCategory.Nozzle),
                        new PrimaryDeviceInfo(PrimaryDeviceType.NozzleKennison, PrimaryDeviceType.NozzleKennison.GetName(), PrimaryDeviceCategory.Nozzle),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirComposite, PrimaryDeviceType.WeirComposite.GetName(), PrimaryDeviceCategory.Weir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirContractedRectangular, PrimaryDeviceType.WeirContractedRectangular.GetName(), PrimaryDeviceCategory.Weir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirNonContractedRectangular, PrimaryDeviceType.WeirNonContractedRectangular.GetName(), PrimaryDeviceCategory.Weir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirThelMar, PrimaryDeviceType.WeirThelMar.GetName(), PrimaryDeviceCategory.Weir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirTrapezoidCipolleti, PrimaryDeviceType.WeirTrapezoidCipolleti.GetName(), PrimaryDeviceCategory.Weir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirVNotch, PrimaryDeviceType.WeirVNotch.GetName(), PrimaryDeviceCategory.Weir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.PowerEquation, PrimaryDeviceType.PowerEquation.GetName(), PrimaryDeviceCategory.PowerEquation),
                    };

                    break;
            }

            // An empty list is never returned: the result holds either one entry or thirty-seven,
            // or is null when sensorType matched neither group.
            return primaryDeviceInfoList;
        }

        /// <summary>
        /// Returns the name for the given primary device.
        /// </summary>
        /// <param name="ePrimaryDeviceType">primary device type.</param>
        /// <returns>name.</returns>
        public static string GetName(this PrimaryDeviceType ePrimaryDeviceType)
        {
            // Extension method on PrimaryDeviceType, so it can be called as
            // PrimaryDeviceType.X.GetName(), as the list builder above does. Each case returns one
            // Resources property, read on every call rather than cached here. Most resource keys
            // end with the enum member name, but several use shorter or different keys, noted
            // below, so search by the key when changing a text.
            switch (ePrimaryDeviceType)
            {
                case PrimaryDeviceType.AreaVelocityCircular:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityCircular;
                // AVLevelArea reads the key spelled out as AreaVelocityLevelArea, not the enum
                // member name.
                case PrimaryDeviceType.AVLevelArea:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityLevelArea;
                case PrimaryDeviceType.AreaVelocityRectangular:
                    return
                        Resources.
                        FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityRectangular;
                case PrimaryDeviceType.AreaVelocityTrapezoidal:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityTrapezoidal;
                case PrimaryDeviceType.AreaVelocityUShape:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityUShape;
                case PrimaryDeviceType.FlumeBritishRectangular:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeBritishRectangular;
                case PrimaryDeviceType.FlumeCutThroat:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeCutThroat;
                case PrimaryDeviceType.FlumeHLarge:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHLarge;
                case PrimaryDeviceType.FlumeHMedium:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHMedium;
                case PrimaryDeviceType.FlumeHSmall:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeHSmall;
                case PrimaryDeviceType.FlumeLeopoldLagco:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeLeopoldLagco;
                case PrimaryDeviceType.FlumeMontana:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeMontana;
                case PrimaryDeviceType.FlumePalmerBowlus:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumePalmerBowlus;
                case PrimaryDeviceType.FlumeParshall:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeParshall;
                case PrimaryDeviceType.FlumeRBC:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeRBC;
                case PrimaryDeviceType.FlumeSanDimas:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeSanDimas;
                // The six trapezoidal flume types read keys shortened to FlumeTrap rather than
                // FlumeTrapezoidal. For example, FlumeTrapezoidal12Inch45Degree reads the key
                // ending in FlumeTrap12Inch45Degree.
                case PrimaryDeviceType.FlumeTrapezoidal12Inch45Degree:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap12Inch45Degree;
                case PrimaryDeviceType.FlumeTrapezoidal2Inch45Degree:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap2Inch45Degree;
                case PrimaryDeviceType.FlumeTrapezoidal8Inch60Degree:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrap8Inch60Degree;
                case PrimaryDeviceType.FlumeTrapezoidalLarge60Degree:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapLarge60Degree;
                case PrimaryDeviceType.FlumeTrapezoidalSmall60Degree:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapSmall60Degree;
                case PrimaryDeviceType.FlumeTrapezoidalXLarge60Degree:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_FlumeTrapXLarge60Degree;
                // HeadFlowTable reads the key ending in HeadFlow, without Table.
                case PrimaryDeviceType.HeadFlowTable:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_HeadFlow;
                case PrimaryDeviceType.ManningCircular:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningCircular;
                case PrimaryDeviceType.ManningRectangular:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningRectangular;
                case PrimaryDeviceType.ManningTrapezoidal:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningTrapezoidal;
                case PrimaryDeviceType.ManningUShape:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_ManningUShape;
                // LevelOnlyStd is shown with the text of the key ending in None, not a key named
                // after the level-only type. It is the one entry present in both lists from
                // GetSupportedPrimaryDevices, so this text appears for every supported sensor
                // type.
                case PrimaryDeviceType.LevelOnlyStd:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_None;
                case PrimaryDeviceType.NozzleCalifornia:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_NozzleCalifornia;
                case PrimaryDeviceType.NozzleKennison:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_NozzleKennison;
                case PrimaryDeviceType.WeirComposite:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirComposite;
                case PrimaryDeviceType.WeirContractedRectangular:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirContractedRectangular;
                case PrimaryDeviceType.WeirNonContractedRectangular:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirNonContractedRectangular;
                case PrimaryDeviceType.WeirThelMar:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirThelMar;
                case PrimaryDeviceType.WeirTrapezoidCipolleti:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirTrapezoidCipolleti;
                case PrimaryDeviceType.WeirVNotch:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_WeirVNotch;
                case PrimaryDeviceType.PowerEquation:
                    return Resources.FS950_Programming_PrimaryDevice_PrimaryDeviceType_PowerEquation;
                // Any PrimaryDeviceType value with no case above lands here and throws
                // FS950Exception with a resource message and a fixed text, so GetName never
                // returns null. Because GetSupportedPrimaryDevices calls it for each entry, such a
                // value in its list would make the list method throw too.
                default:
                    throw new FS950Exception(Resources.FS950_Programming_PrimaryDevices_GetNameInputInvalid, "PrimaryDevices - GetName Input Invalid");
            }
        }

        /// <summary>
        /// Creates the Primary Device view using the selected item.
        /// </summary>
        /// <param name="ePrimaryDeviceType">Primary Device Type.</param>
        /// <param name="programmingData">The programming Data.</param>
        /// <param name="portNumber">Sensor port number.</param>
        /// <returns>View.</returns>
        public static UserControl CreateView(PrimaryDeviceType ePrimaryDeviceType, IProgrammingData programmingData, int portNumber)
        {
            // Each case creates a new view and a new view model, passes the same programmingData
            // and portNumber to the view model constructor, and sets the view model as the view's
            // DataContext, so the view's bindings resolve against it. Nothing is cached, so two
            // calls for the same type give two independent views.
            switch (ePrimaryDeviceType)
            {
                case PrimaryDeviceType.AreaVelocityCircular:
                    return new AVCircView { DataContext = new AVCircViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.AVLevelArea:
                    return new AvLevelAreaView { DataContext = new AvLevelAreaViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.AreaVelocityRectangular:
                    return new AvRectView { DataContext = new AvRectViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.AreaVelocityTrapezoidal:
                    return new AvTrapView { DataContext = new AvTrapViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.AreaVelocityUShape:
                    return new AvUshapedView { DataContext = new AvUshapedViewModel(programmingData, portNumber) };
                // View and view model class names shorten the enum member names, as
                // FlumeBritishRectangular uses FlumeBritRect here and AreaVelocityCircular uses
                // AVCirc, so look for the short forms when tracing a device to its view.
                case PrimaryDeviceType.FlumeBritishRectangular:
                    return new FlumeBritRectView { DataContext = new FlumeBritRectViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeCutThroat:
                    return new FlumeCutthroatView { DataContext = new FlumeCutthroatViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeHLarge:
                    return new FlumeHlargeView { DataContext = new FlumeHlargeViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeHMedium:
                    return new FlumeHmediumView { DataContext = new FlumeHmediumViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeHSmall:
                    return new FlumeHsmallView { DataContext = new FlumeHsmallViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeLeopoldLagco:
                    return new FlumeLeopoldLagcoView { DataContext = new FlumeLeopoldLagcoViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeMontana:
                    return new FlumeMontanaView { DataContext = new FlumeMontanaViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumePalmerBowlus:
                    return new FlumePalmerBowlusView { DataContext = new FlumePalmerBowlusViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeParshall:
                    return new FlumeParshallView { DataContext = new FlumeParshallViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeRBC:
                    return new FlumeRBCView { DataContext = new FlumeRBCViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeSanDimas:
                    return new FlumeSanDimasView { DataContext = new FlumeSanDimasViewModel(programmingData, portNumber) };
                // These six trapezoidal flume types return null, although
                // GetSupportedPrimaryDevices offers them for the FlowStick group. A caller that
                // displays the result needs to handle null for them as well as for LevelOnlyStd.
                case PrimaryDeviceType.FlumeTrapezoidal12Inch45Degree:
                case PrimaryDeviceType.FlumeTrapezoidal2Inch45Degree:
                case PrimaryDeviceType.FlumeTrapezoidal8Inch60Degree:
                case PrimaryDeviceType.FlumeTrapezoidalSmall60Degree:
                case PrimaryDeviceType.FlumeTrapezoidalLarge60Degree:
                case PrimaryDeviceType.FlumeTrapezoidalXLarge60Degree:
                    return null;
                case PrimaryDeviceType.HeadFlowTable:
                    return new HeadFlowTableView { DataContext = new HeadFlowTableViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.ManningCircular:
                    return new ManningCircView { DataContext = new ManningCircViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.ManningRectangular:
                    return new ManningRectView { DataContext = new ManningRectViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.ManningTrapezoidal:
                    return new ManningTrapView { DataContext = new ManningTrapViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.ManningUShape:
                    return new ManningUshapeView { DataContext = new ManningUshapeViewModel(programmingData, portNumber) };
                // LevelOnlyStd also yields null, so null from this method is a normal result and
                // not a failure signal; failures throw in the default case instead.
                case PrimaryDeviceType.LevelOnlyStd:
                    return null;
                case PrimaryDeviceType.NozzleCalifornia:
                    return new NozzleCaliforniaView { DataContext = new NozzleCaliforniaViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.NozzleKennison:
                    return new NozzleKennisonView { DataContext = new NozzleKennisonViewModel(programmingData, portNumber) };
                // WeirComposite is served by the WeirCompoundVNotch view and view model, whose
                // names differ from the enum member.
                case PrimaryDeviceType.WeirComposite:
                    return new WeirCompoundVNotchView { DataContext = new WeirCompoundVNotchViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.WeirContractedRectangular:
                    return new WeirContractedRectView { DataContext = new WeirContractedRectViewModel(programmingData, portNumber) };
                // WeirNonContractedRectangular builds the same WeirContractedRectView and
                // WeirContractedRectViewModel as the case above, with the same two arguments, so
                // nothing passed here tells the two weir types apart.
                case PrimaryDeviceType.WeirNonContractedRectangular:
                    return new WeirContractedRectView { DataContext = new WeirContractedRectViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.WeirThelMar:
                    return new WeirThelMarView { DataContext = new WeirThelMarViewModel(programmingData, portNumber) };
                // The enum member is spelled Cipolleti while the view and view model are spelled
                // Cipolletti, which matters when searching for one from the other.
                case PrimaryDeviceType.WeirTrapezoidCipolleti:
                    return new WeirCipollettiView { DataContext = new WeirCipollettiViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.WeirVNotch:
                    return new WeirVNotchView { DataContext = new WeirVNotchViewModel(programmingData, portNumber) };
                // PowerEquation is the last entry in the full list and the only one in its
                // category, and it gets its own view like the other non-null cases.
                case PrimaryDeviceType.PowerEquation:
                    return new PowerEquationView { DataContext = new PowerEquationViewModel(programmingData, portNumber) };
                // Values with no case throw FS950Exception with a resource message that differs
                // from the one GetName uses, so the two failures can be told apart by message.
                default:
                    throw new FS950Exception(Resources.FS950_Programming_PrimaryDevices_CreateViewInputInvalid, "PrimaryDevices - CreateView Input Invalid");
            }
        }
    }
}
