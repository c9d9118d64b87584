namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        public static string Infrastructure_Chart_Color_IndianRed {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_IndianRed", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Indigo {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Indigo", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Ivory {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Ivory", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Khaki {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Khaki", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Lavender {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Lavender", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LavenderBlush {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LavenderBlush", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LawnGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LawnGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LemonChiffon {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LemonChiffon", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightCoral {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightCoral", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightCyan {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightCyan", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightGoldenrodYellow {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightGoldenrodYellow", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightGray {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightGray", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightPink {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightPink", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightSalmon {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightSalmon", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightSeaGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightSeaGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightSkyBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightSkyBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightSlateGray {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightSlateGray", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightSteelBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightSteelBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LightYellow {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LightYellow", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Lime {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Lime", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_LimeGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_LimeGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Linen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Linen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Magenta {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Magenta", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Maroon {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Maroon", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumAquamarine {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumAquamarine", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumOrchid {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumOrchid", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumPurple {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumPurple", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumSeaGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumSeaGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumSlateBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumSlateBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumSpringGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumSpringGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumTurquoise {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumTurquoise", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MediumVioletRed {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MediumVioletRed", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MidnightBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MidnightBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MintCream {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MintCream", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_MistyRose {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_MistyRose", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Moccasin {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Moccasin", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_NavajoWhite {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_NavajoWhite", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Navy {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Navy", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_OldLace {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_OldLace", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Olive {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Olive", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_OliveDrab {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_OliveDrab", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Orange {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Orange", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_OrangeRed {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_OrangeRed", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Orchid {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Orchid", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_PaleGoldenrod {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_PaleGoldenrod", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_PaleGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_PaleGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_PaleTurquoise {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_PaleTurquoise", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_PaleVioletRed {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_PaleVioletRed", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_PapayaWhip {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_PapayaWhip", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_PeachPuff {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_PeachPuff", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Peru {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Peru", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Pink {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Pink", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Plum {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Plum", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_PowderBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_PowderBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Purple {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Purple", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Red {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Red", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_RosyBrown {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_RosyBrown", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_RoyalBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_RoyalBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SaddleBrown {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SaddleBrown", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Salmon {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Salmon", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SandyBrown {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SandyBrown", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SeaGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SeaGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SeaShell {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SeaShell", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Sienna {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Sienna", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Silver {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Silver", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SkyBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SkyBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SlateBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SlateBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SlateGray {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SlateGray", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Snow {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Snow", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SpringGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SpringGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_SteelBlue {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_SteelBlue", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Tan {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Tan", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Teal {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Teal", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Thistle {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Thistle", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Tomato {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Tomato", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Turquoise {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Turquoise", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Violet {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Violet", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Wheat {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Wheat", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_White {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_White", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_WhiteSmoke {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_WhiteSmoke", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_Yellow {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_Yellow", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_Color_YellowGreen {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_Color_YellowGreen", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphBrush_CrossHatch_DisplayName {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphBrush_CrossHatch_DisplayName", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphBrush_DownHillHatch_DisplayName {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphBrush_DownHillHatch_DisplayName", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphBrush_Grid_DisplayName {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphBrush_Grid_DisplayName", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphBrush_Hollow_DisplayName {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphBrush_Hollow_DisplayName", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphBrush_Horizontal_DisplayName {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphBrush_Horizontal_DisplayName", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphBrush_Solid_DisplayName {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphBrush_Solid_DisplayName", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphBrush_UpHillHatch_DisplayName {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphBrush_UpHillHatch_DisplayName", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphBrush_Vertical_DisplayName {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphBrush_Vertical_DisplayName", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphTitleOption_TitleOption_Blank_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphTitleOption_TitleOption_Blank_Text", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphTitleOption_TitleOption_Custom_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphTitleOption_TitleOption_Custom_Text", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphTitleOption_TitleOption_DeviceName_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphTitleOption_TitleOption_DeviceName_Text", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphTitleOption_TitleOption_Location_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphTitleOption_TitleOption_Location_Text", resourceCulture);
            }
        }
        public static string Infrastructure_Chart_GraphTitleOption_TitleOption_SiteId_Text {
            get {
                return ResourceManager.GetString("Infrastructure_Chart_GraphTitleOption_TitleOption_SiteId_Text", resourceCulture);
            }
        }
        public static string Infrastructure_Commands_ExecHyperLinkCommand_LinkExecute_Msg {
            get {
                return ResourceManager.GetString("Infrastructure_Commands_ExecHyperLinkCommand_LinkExecute_Msg", resourceCulture);
            }
        }
        public static string Infrastructure_Commands_ExecHyperLinkCommand_LinkExecute_Title {
            get {
                return ResourceManager.GetString("Infrastructure_Commands_ExecHyperLinkCommand_LinkExecute_Title", resourceCulture);
            }
        }
        public static string Infrastructure_Commands_FileOpenCommand_AllFilesFilter {
            get {
                return ResourceManager.GetString("Infrastructure_Commands_FileOpenCommand_AllFilesFilter", resourceCulture);
            }
        }
        public static string Infrastructure_Commands_FileOpenCommand_OpenDataFile {
            get {
                return ResourceManager.GetString("Infrastructure_Commands_FileOpenCommand_OpenDataFile", resourceCulture);
            }
        }
        public static string Infrastructure_Comparables_CommunicationsPortComparable_Usb {
            get {
                return ResourceManager.GetString("Infrastructure_Comparables_CommunicationsPortComparable_Usb", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_CoordinatesLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_CoordinatesLabel", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_DatumLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_DatumLabel", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_DatumValue {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_DatumValue", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_DegreesLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_DegreesLabel", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_E {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_E", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_LatitudeInputFormat {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_LatitudeInputFormat", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_LatitudeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_LatitudeLabel", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_LongitudeInputFormat {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_LongitudeInputFormat", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_LongitudeLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_LongitudeLabel", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_MinutesLabel {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_MinutesLabel", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_N {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_N", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_S {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_S", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_LatLngEdit_W {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_LatLngEdit_W", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_LoadSiteTip {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_LoadSiteTip", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_Ports {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_Ports", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_SerialNumber {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_SerialNumber", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_ShowLogChannelUnitsDialog_Tip {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_ShowLogChannelUnitsDialog_Tip", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_Sites {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_Sites", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_SiteTwoChannelSelector_SwitchChannelButton_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_SiteTwoChannelSelector_SwitchChannelButto" +
                        "n_Tooltip", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_SiteTwoChannelSelector_XChannel_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_SiteTwoChannelSelector_XChannel_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_SiteTwoChannelSelector_YChannel_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_SiteTwoChannelSelector_YChannel_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_SiteChannelSelector_Type {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_SiteChannelSelector_Type", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_CurrentDay_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_CurrentDay_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_CurrentMonth_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_CurrentMonth_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_CurrentWeek_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_CurrentWeek_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_Custom_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_Custom_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_CustomDay_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_CustomDay_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_CustomMonth_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_CustomMonth_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_CustomWeek_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_CustomWeek_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_Last14Days_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_Last14Days_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_Last2Days_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_Last2Days_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_Last7Days_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_Last7Days_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_None_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_None_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_OneMonthToDate_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_OneMonthToDate_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_PreviousDay_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_PreviousDay_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_PreviousMonth_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_PreviousMonth_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_PreviousWeek_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_PreviousWeek_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_SixMonthsToDate_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_SixMonthsToDate_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeEnum_TwoMonthsToDate_Label {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeEnum_TwoMonthsToDate_Label", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeSelector_AvailableTimeRange {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeSelector_AvailableTimeRange", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeSelector_StartGreaterThanEnd {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeSelector_StartGreaterThanEnd", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeSelector_TimeRange {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeSelector_TimeRange", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeSelector_TimeRangeSeparator {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeSelector_TimeRangeSeparator", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeSelector_VCRFirst_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeSelector_VCRFirst_Tooltip", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeSelector_VCRLatest_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeSelector_VCRLatest_Tooltip", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeSelector_VCRNext_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeSelector_VCRNext_Tooltip", resourceCulture);
            }
        }
        public static string Infrastructure_Controls_TimeRangeSelector_VCRPrevious_Tooltip {
            get {
                return ResourceManager.GetString("Infrastructure_Controls_TimeRangeSelector_VCRPrevious_Tooltip", resourceCulture);
            }
        }
        public static string Infrastructure_Data_DataCalcTypes_Average {
            get {
                return ResourceManager.GetString("Infrastructure_Data_DataCalcTypes_Average", resourceCulture);
            }
        }
        public static string Infrastructure_Data_DataCalcTypes_Cummulative {
            get {
                return ResourceManager.GetString("Infrastructure_Data_DataCalcTypes_Cummulative", resourceCulture);
            }
        }
        public static string Infrastructure_Data_DataCalcTypes_Maximum {
            get {
                return ResourceManager.GetString("Infrastructure_Data_DataCalcTypes_Maximum", resourceCulture);
            }
        }
    }
}
