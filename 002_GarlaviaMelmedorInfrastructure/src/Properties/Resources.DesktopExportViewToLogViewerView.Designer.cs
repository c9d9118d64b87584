namespace Garlavia.Melmedor.Infrastructure.Properties {
    public partial class Resources {
        
        public static string FSDataDesktop_Views_ExportToFsdataView_PopupCancelButton {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_PopupCancelButton", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_PopupOkButton {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_PopupOkButton", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_PopupPageHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_PopupPageHeader", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_PopupPasswordLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_PopupPasswordLabel", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_PopupTitlebar {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_PopupTitlebar", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_PopupUserNameLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_PopupUserNameLabel", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_SelectFiles {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_SelectFiles", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_SelectFilesTooltip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_SelectFilesTooltip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ExportToFsdataView_StatusColumnHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ExportToFsdataView_StatusColumnHeader", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_CopyToClipboardButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_CopyToClipboardButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ExportButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ExportButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDeskTop_Views_Graphs_DataGraphView_ExportButtonContent {
            get {
                return ResourceManager.GetString("FSDataDeskTop_Views_Graphs_DataGraphView_ExportButtonContent", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_FitButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_FitButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_PanButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_PanButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_RubberBandButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_RubberBandButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ScrollFirstButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ScrollFirstButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ScrollLastButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ScrollLastButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ScrollNextButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ScrollNextButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ScrollPreviousButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ScrollPreviousButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ShowSettingsButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ShowSettingsButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ViewComboBox_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ViewComboBox_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDeskTop_Views_Graphs_DataGraphView_ViewSelectionText {
            get {
                return ResourceManager.GetString("FSDataDeskTop_Views_Graphs_DataGraphView_ViewSelectionText", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ZoomInButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ZoomInButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_DataGraphView_ZoomOutButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_DataGraphView_ZoomOutButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_CancelButton_Content {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_CancelButton_Content", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_DateAndTimeFormatSettings_Date_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_DateAndTimeFormatSettings_Date" +
                        "_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_DateAndTimeFormatSettings_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_DateAndTimeFormatSettings_Text" +
                        "", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_DateAndTimeFormatSettings_Time_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_DateAndTimeFormatSettings_Time" +
                        "_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_Color_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_Color_Hea" +
                        "der", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_Name_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_Name_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_SectionHeader_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_SectionHea" +
                        "der_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_Style_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_Style_Hea" +
                        "der", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_DefaultSeriesSettings_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_GraphDisplaySettings_SectionHeader_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_GraphDisplaySettings_SectionHead" +
                        "er_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_GraphDisplaySettings_ShowXGridLines_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_GraphDisplaySettings_ShowXGridLi" +
                        "nes_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_GraphDisplaySettings_ShowYGridLines_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_GraphDisplaySettings_ShowYGridLi" +
                        "nes_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_GraphDisplaySettings_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_GraphDisplaySettings_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_TitleSettings_SectionHeader_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_TitleSettings_SectionHeader_Text" +
                        "", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_TitleSettings_Subtitle_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_TitleSettings_Subtitle_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_TitleSettings_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_TitleSettings_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_General_TitleSettings_Title_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_General_TitleSettings_Title_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_GeneralTab_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_GeneralTab_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_SaveButton_Content {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_SaveButton_Content", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_AxisColorSettings_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_AxisColorSettings_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_Color_SectionHeader_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_Color_SectionHeader_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxis_SectionHeader_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxis_SectionHeader_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisScaleSettings_AutoScale_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisScaleSettings_AutoScale" +
                        "_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisScaleSettings_Name_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisScaleSettings_Name_Hea" +
                        "der", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisScaleSettings_XMax_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisScaleSettings_XMax_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisScaleSettings_XMin_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisScaleSettings_XMin_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisSection_AutoScale_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisSection_AutoScale_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisSection_Channel_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisSection_Channel_Header" +
                        "", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisSection_Max_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisSection_Max_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisSection_Min_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_XAxisSection_Min_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxis_SectionHeader_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxis_SectionHeader_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisScaleSettings_AutoScale_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisScaleSettings_AutoScale" +
                        "_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisScaleSettings_Name_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisScaleSettings_Name_Hea" +
                        "der", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisScaleSettings_YMax_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisScaleSettings_YMax_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisScaleSettings_YMin_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisScaleSettings_YMin_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisSection_AutoScale_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisSection_AutoScale_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisSection_Channel_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisSection_Channel_Header" +
                        "", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisSection_Max_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisSection_Max_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisSection_Min_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlot_YAxisSection_Min_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlotTab_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_ScatterPlotTab_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_Color_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_Color_Header" +
                        "", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_Name_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_Name_Header" +
                        "", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_SectionHeader_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_SectionHeader" +
                        "_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_Style_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_Style_Header" +
                        "", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_DisplaySettings_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScale_SectionHeader_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScale_SectionHeader_Text" +
                        "", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScale_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScale_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_AutoScale_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_AutoScale" +
                        "_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_AxisPosition_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_AxisPositio" +
                        "n_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_Name_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_Name_Hea" +
                        "der", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_YMax_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_YMax_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_YMin_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeries_YAxisScaleSettings_YMin_Head" +
                        "er", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeriesTab_Header {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_TimeSeriesTab_Header", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_GraphSettingsView_Titlebar_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_GraphSettingsView_Titlebar_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_CopyToClipboardButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_CopyToClipboardButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_ExportButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_ExportButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDeskTop_Views_Graphs_SingleScatterPlotGraphView_ExportButtonContent {
            get {
                return ResourceManager.GetString("FSDataDeskTop_Views_Graphs_SingleScatterPlotGraphView_ExportButtonContent", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_FitButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_FitButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_PanButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_PanButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_RubberBandButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_RubberBandButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_ShowSettingsButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_ShowSettingsButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_ZoomInButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_ZoomInButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_ZoomOutButton_ToolTip {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_SingleScatterPlotGraphView_ZoomOutButton_ToolTip", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_StackedTimeSeriesGraphView_WarningMessage_TooManyMeasurements {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_StackedTimeSeriesGraphView_WarningMessage_TooManyMeasuremen" +
                        "ts", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_Graphs_StackedTimeSeriesGraphView_WarningMessage_TooManyMeasurements_Solution {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_Graphs_StackedTimeSeriesGraphView_WarningMessage_TooManyMeasuremen" +
                        "ts_Solution", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_Data {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_Data", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_ExportToFsdataMenu_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_ExportToFsdataMenu_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_ExportToUSBFL1500 {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_ExportToUSBFL1500", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_Files {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_Files", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_ImportFromAS950Usb_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_ImportFromAS950Usb_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_ImportFromFS950Usb_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_ImportFromFS950Usb_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_ImportFromUSBFL1500 {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_ImportFromUSBFL1500", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_ImportFromUsbMenu_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_ImportFromUsbMenu_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_ImportFromUsbMenuGarlaviaAS950_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_ImportFromUsbMenuGarlaviaAS950_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_ImportFromUsbMenuGarlaviaFL1500_Text {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_ImportFromUsbMenuGarlaviaFL1500_Text", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_ImportExportView_StatusColumnHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_ImportExportView_StatusColumnHeader", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_InstrumentToolsView_ConnectMessage {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_InstrumentToolsView_ConnectMessage", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_InstrumentView_ConnectMsg {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_InstrumentView_ConnectMsg", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_LogViewerView_AlarmsGrid_AlarmSource {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_AlarmsGrid_AlarmSource", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_LogViewerView_AlarmsGrid_AlarmType {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_AlarmsGrid_AlarmType", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_LogViewerView_AlarmsGrid_Data {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_AlarmsGrid_Data", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_LogViewerView_AlarmsGrid_State {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_AlarmsGrid_State", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_LogViewerView_AlarmsGrid_Time {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_AlarmsGrid_Time", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_LogViewerView_AlarmsTabHeader {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_AlarmsTabHeader", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_LogViewerView_EventLogFilterLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventLogFilterLabel", resourceCulture);
            }
        }
        
        public static string FSDataDesktop_Views_LogViewerView_EventsFilterEventTotalsLabel {
            get {
                return ResourceManager.GetString("FSDataDesktop_Views_LogViewerView_EventsFilterEventTotalsLabel", resourceCulture);
            }
        }
    }
}
