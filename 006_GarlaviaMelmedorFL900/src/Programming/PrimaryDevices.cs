/*
 * Lists the primary devices each FL900 sensor type offers, names each device and builds the
 * settings view for the one chosen on a port. GetSupportedPrimaryDevices builds a fresh list on
 * each call. It names every entry through the GetName extension below and tags it with a category.
 * CreateView pairs each device except level-only with its view and a new view model bound to the
 * programming data and port number. GetName and CreateView both throw FL900Exception for a device
 * type they do not list, so a device added to a list also needs a case in both switches.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Garlavia.Melmedor.FL900.Exceptions;
using Garlavia.Melmedor.FL900.ViewModels.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.PrimaryDevices;
using Garlavia.Melmedor.Infrastructure.Properties;
using Garlavia.Melmedor.Infrastructure.Views.PrimaryDevices;
using Garlavia.Melmedor.PrimaryDevice;
using eSensorTypeID = Modbus.Garlavia.NBL.TNBLSensorTypes.eSensorTypeID;

namespace Garlavia.Melmedor.FL900.Programming
{
    /// <summary>
    /// The primary devices an FL900 sensor port supports, their names and their views.
    /// </summary>
    public static class PrimaryDevices
    {
        /// <summary>
        /// Area-velocity sensors get the area-velocity channels as well as the level-based devices;
        /// level-only sensors get the level-based devices. Any other sensor type returns null.
        /// The version argument is not read.
        /// </summary>
        public static List<PrimaryDeviceInfo> GetSupportedPrimaryDevices(eSensorTypeID sensorType, uint version = 0)
        {
            // Stays null for sensor types without a case, so callers must test the result before
            // using it.
            List<PrimaryDeviceInfo> primaryDeviceInfoList = null;

            switch (sensorType)
            {
                // These three sensor types share one list of twelve entries: level-only, five
                // area-velocity shapes, two flumes and four weirs.
                case eSensorTypeID.eSensorTypeFloDar:
                case eSensorTypeID.eSensorTypeFloTote3:
                case eSensorTypeID.eSensorTypeAV9000:
                    // A new list is built on every call, so a caller can change its copy without
                    // affecting others. Entries keep the order written here.
                    primaryDeviceInfoList = new List<PrimaryDeviceInfo>
                    {
                        new PrimaryDeviceInfo(PrimaryDeviceType.LevelOnlyStd, PrimaryDeviceType.LevelOnlyStd.GetName(), PrimaryDeviceCategory.PdCategoryNone),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AreaVelocityCircular, PrimaryDeviceType.AreaVelocityCircular.GetName(), PrimaryDeviceCategory.PdCategoryAreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AVLevelArea, PrimaryDeviceType.AVLevelArea.GetName(), PrimaryDeviceCategory.PdCategoryAreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AreaVelocityRectangular, PrimaryDeviceType.AreaVelocityRectangular.GetName(), PrimaryDeviceCategory.PdCategoryAreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AreaVelocityTrapezoidal, PrimaryDeviceType.AreaVelocityTrapezoidal.GetName(), PrimaryDeviceCategory.PdCategoryAreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.AreaVelocityUShape, PrimaryDeviceType.AreaVelocityUShape.GetName(), PrimaryDeviceCategory.PdCategoryAreaVelocity),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeBritishRectangular, PrimaryDeviceType.FlumeBritishRectangular.GetName(), PrimaryDeviceCategory.PdCategoryFlume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeSanDimas, PrimaryDeviceType.FlumeSanDimas.GetName(), PrimaryDeviceCategory.PdCategoryFlume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirContractedRectangular, PrimaryDeviceType.WeirContractedRectangular.GetName(), PrimaryDeviceCategory.PdCategoryWeir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirNonContractedRectangular, PrimaryDeviceType.WeirNonContractedRectangular.GetName(), PrimaryDeviceCategory.PdCategoryWeir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirThelMar, PrimaryDeviceType.WeirThelMar.GetName(), PrimaryDeviceCategory.PdCategoryWeir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirVNotch, PrimaryDeviceType.WeirVNotch.GetName(), PrimaryDeviceCategory.PdCategoryWeir),
                    };
                    break;
                // These two sensor types get the same list minus the five area-velocity entries,
                // which leaves seven: level-only, the two flumes and the four weirs.
                case eSensorTypeID.eSensorTypeUS9000:
                case eSensorTypeID.eSensorTypeRS232PressureMantaroy:
                    primaryDeviceInfoList = new List<PrimaryDeviceInfo>
                    {
                        new PrimaryDeviceInfo(PrimaryDeviceType.LevelOnlyStd, PrimaryDeviceType.LevelOnlyStd.GetName(), PrimaryDeviceCategory.PdCategoryNone),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeBritishRectangular, PrimaryDeviceType.FlumeBritishRectangular.GetName(), PrimaryDeviceCategory.PdCategoryFlume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.FlumeSanDimas, PrimaryDeviceType.FlumeSanDimas.GetName(), PrimaryDeviceCategory.PdCategoryFlume),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirContractedRectangular, PrimaryDeviceType.WeirContractedRectangular.GetName(), PrimaryDeviceCategory.PdCategoryWeir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirNonContractedRectangular, PrimaryDeviceType.WeirNonContractedRectangular.GetName(), PrimaryDeviceCategory.PdCategoryWeir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirThelMar, PrimaryDeviceType.WeirThelMar.GetName(), PrimaryDeviceCategory.PdCategoryWeir),
                        new PrimaryDeviceInfo(PrimaryDeviceType.WeirVNotch, PrimaryDeviceType.WeirVNotch.GetName(), PrimaryDeviceCategory.PdCategoryWeir),
                    };
                    break;
            }

            // Example: eSensorTypeUS9000 gives 7 entries, eSensorTypeAV9000 gives 12, and any
            // other id gives null.
            return primaryDeviceInfoList;
        }

        /// <summary>
        /// Returns the name for the given primary device.
        /// </summary>
        public static string GetName(this PrimaryDeviceType ePrimaryDeviceType)
        {
            // Every listed type maps to a fixed resource string. Nothing is derived from the enum
            // value.
            switch (ePrimaryDeviceType)
            {
                case PrimaryDeviceType.LevelOnlyStd:
                    // Level-only is named with the "None" text, which matches the PdCategoryNone
                    // category it gets in the lists above.
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_None;
                case PrimaryDeviceType.AreaVelocityCircular:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityCircular;
                case PrimaryDeviceType.AVLevelArea:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityLevelArea;
                case PrimaryDeviceType.AreaVelocityRectangular:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityRectangular;
                case PrimaryDeviceType.AreaVelocityTrapezoidal:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityTrapezoidal;
                case PrimaryDeviceType.AreaVelocityUShape:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_AreaVelocityUShape;
                case PrimaryDeviceType.FlumeBritishRectangular:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_FlumeBritishRectangular;
                case PrimaryDeviceType.FlumeSanDimas:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_FlumeSanDimas;
                case PrimaryDeviceType.WeirContractedRectangular:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_WeirContractedRectangular;
                case PrimaryDeviceType.WeirNonContractedRectangular:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_WeirNonContractedRectangular;
                case PrimaryDeviceType.WeirThelMar:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_WeirThelMar;
                case PrimaryDeviceType.WeirVNotch:
                    return Resources.FL900_Programming_PrimaryDevice_PrimaryDeviceType_WeirVNotch;
                default:
                    // Unlisted types throw instead of getting a fallback name. A type added to
                    // GetSupportedPrimaryDevices without a case here would therefore make building
                    // that list throw.
                    throw new FL900Exception(Resources.FL900_Programming_PrimaryDevices_GetNameInputInvalid, "PrimaryDevices - GetName Input Invalid");
            }
        }

        /// <summary>
        /// Creates the primary device view with a new view model on the given port. Level-only
        /// needs no settings, so it has no view (null).
        /// </summary>
        public static UserControl CreateView(PrimaryDeviceType ePrimaryDeviceType, IProgrammingData programmingData, int portNumber)
        {
            // Each call creates a new view and a new view model, so no view or view model is
            // shared between ports or between calls.
            switch (ePrimaryDeviceType)
            {
                // The view model gets the programming data and port number, and the view is bound
                // to it through DataContext.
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
                case PrimaryDeviceType.FlumeBritishRectangular:
                    return new FlumeBritRectView { DataContext = new FlumeBritRectViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.FlumeSanDimas:
                    return new FlumeSanDimasView { DataContext = new FlumeSanDimasViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.WeirContractedRectangular:
                    return new WeirContractedRectView { DataContext = new WeirContractedRectViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.WeirNonContractedRectangular:
                    return new WeirContractedRectView { DataContext = new WeirNonContractedRectViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.WeirThelMar:
                    return new WeirThelMarView { DataContext = new WeirThelMarViewModel(programmingData, portNumber) };
                case PrimaryDeviceType.WeirVNotch:
                    return new WeirVNotchView { DataContext = new WeirVNotchViewModel(programmingData, portNumber) };
                // Level-only returns null instead of throwing, so callers must allow for a missing
                // view.
                case PrimaryDeviceType.LevelOnlyStd:
                    return null;
                // Any type not listed here, including one added to the enum later, ends in an
                // FL900Exception.
                default:
                    throw new FL900Exception(Resources.FL900_Programming_PrimaryDevices_CreateViewInputInvalid, "PrimaryDevices - CreateView Input Invalid");
            }
        }
    }
}
