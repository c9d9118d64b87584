using System;
using System.IO;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.Pdf;
using Garlavia.Melmedor.FS950.Converters;
using Garlavia.Melmedor.Infrastructure;
using Garlavia.Melmedor.Infrastructure.ExtensionMethods;
using Garlavia.Melmedor.Infrastructure.ViewModels;
using Infralution.Localization.Wpf;
using Garlavia.Melmedor.FS950.SensorDiagnostics;
using Modbus.Garlavia.FS950.Enumerations;
using Modbus.Garlavia.FS950.InstrumentDescriptor;
using Modbus.Garlavia.FS950.ProgramSettings;
using Color = System.Windows.Media.Color;
using Font = C1.WPF.Pdf.Font;
using Localizer = Garlavia.Melmedor.Infrastructure.Properties.Resources;

namespace Garlavia.Melmedor.FS950.Dialogs.ModbusMap
{
    /// <summary>
    /// Builds a PDF table of the Modbus registers for the 16 logging channels and shows it in
    /// ModbusMapView. The view, the memory stream and the PDF document are kept in fields and
    /// reused across calls.
    /// </summary>
    public class ModbusMapViewModel : ViewModelBase
    {
        #region Members
        /// <summary>
        /// Members
        /// </summary>
        
        //  Main Dialog "View" Instance
        private ModbusMapView _myView;

        //  Used as "Storage" for PDF Report
        private MemoryStream _memoryStream;

        //  PdfDocument for Modbus Map
        private C1PdfDocument _pdf;

        //  Culture Based Date/Time Format
        private readonly string _dateTimeFormat;

        //  First register of the real-time channel data, as the connection reads it
        private const int RealtimeChannelData = 40004;

        //  Column Widths
        private const int RegNumColWidth = 100;
        /// <summary>
        /// The six column widths add up to 520 points (100+80+70+100+100+70). The header row and
        /// the data rows use the same constants, so they must change together or the cells stop
        /// lining up.
        /// </summary>
        private const int DataTypeColWidth = 80;
        private const int ReadWriteColWidth = 70;
        private const int SourceColWidth = 100;
        private const int NameColWidth = 100;
        private const int UnitColWidth = 70;

        //  Page Margin
        private const int MarginSize = -36;

        //  Row Height and Indent
        private const double DataRowHeight = 15;
        /// <summary>
        /// Both the column header and the data rows start at this fixed X, not at the
        /// margin-derived _currX. Rows are either 15 points tall or, when text wraps, 30.
        /// </summary>
        private const double XAxisIndent = 40;

        //  Current Drawing Position
        private double _currX;
        /// <summary>
        /// This is the running Y position in points. Each Build method reads it and leaves it just
        /// below what it drew, so the steps must run in the order header, column header, then data
        /// rows.
        /// </summary>
        private double _currY;

        //  Fonts and Colors
        private readonly Color _fontColor = Colors.Black;
        private readonly Font _headerFont = new Font("Helvetica", 14, PdfFontStyle.Bold);
        private readonly Font _subHeaderFont = new Font("Helvetica", 10, PdfFontStyle.Bold);
        private readonly Font _dataFont = new Font("Helvetica", 9, PdfFontStyle.Regular);
        #endregion
        

        #region Constructors
        /// <summary>
        /// Constructors
        /// </summary>

        public ModbusMapViewModel()
        {
            //  Load Culture Based Date/Time Format
            _dateTimeFormat = CultureManager.UICulture.DateTimeFormat.FullDateTimePattern;

            //  Init to null
            _myView = null;
            _memoryStream = null;
        }        
        #endregion

        #region Private Methods
        /// <summary>
        /// Private Methods
        /// </summary>

        /// <summary>
        /// Triggered when the Map Dialog should be displayed.
        /// </summary>
        /// <param name="owner">Passed Object that contains a reference to the Owning object, mostly likely the Main Window.</param>
        /// <param name="programSettings">The logger's program, whose log channels the report lists.</param>
        /// <param name="instrumentDescriptor">The logger's descriptor, which names the site.</param>
        public void ShowMapViewerDialog(object owner, IProgramSettings programSettings, IInstrumentDescriptor instrumentDescriptor)
        {
            if (_myView == null)
            {
                _myView = new ModbusMapView();
            }
            else
            {
                _myView.Close();
            }

            if (_memoryStream == null)
            {
                _memoryStream = new MemoryStream();
            }

            // The document is reused, and Clear drops the previous report's content before the new
            // one is drawn.
            if (_pdf == null)
            {
                _pdf = new C1PdfDocument();
            }
            else
            {
                _pdf.Clear();
            }

            #region Step 1 - Report Header
            /////////////////////////////////////////////////////////////
            //  Step 1 - Report Header
            /////////////////////////////////////////////////////////////
            //  Build Report Header
            BuildReportHeader(instrumentDescriptor.SiteId, string.Empty);

            //  Need to Increment Y for Column Header
            _currY += 17;
            #endregion

            #region Step 2 - Report Column Header
            /////////////////////////////////////////////////////////////
            //  Step 2 - Make Column Header
            ////////////////////////////////////////////////////////////
            //  Build Report Column Header
            BuildReportColumnHeader(XAxisIndent, _currY);
            #endregion


            #region Step 3 - Build Report
            /////////////////////////////////////////////////////////////
            //  Step 3 - Build Report
            /////////////////////////////////////////////////////////////
            //  Get Program
            var prog = new ProgramSettings();
            prog.SetXMLString(programSettings.GetXMLString());

            //  Iterate Channels
            for (var i = 0; i < 16; i++)
            {
                //  Get Log Channel
                var logChannel = prog.GetLogChannel(i);
                var notUsed = logChannel.LogChannelSource == ChannelSourceType.NotInstalled;

                // Each channel's 4-byte float takes two consecutive registers, so channel i starts
                // at RealtimeChannelData + 2*i.
                var index = i * 2;
                //  Set Register String
                var registerStr = string.Format("{0} - {1}", RealtimeChannelData + index, RealtimeChannelData + index + 1);

                //  Set Data Type (float always)
                var dataTypeStr = Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_Float4Byte;

                //  Set ReadWrite (read always)
                var readWriteStr = Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWriteType_Read;

                //  Source String
                var sourceStr = notUsed
                    ? Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_NotUsed
                    : FS950SensorTypes.GetName(logChannel.LogChannelSensor);

                //  Name str: an analog input's row is named by the measurement the program sets it to, as the status names it
                var analogInput = logChannel.LogChannelParameter == ChannelType.InternalAnalogInput ? prog.InternalAnalogInputSettings
                                  : logChannel.LogChannelParameter == ChannelType.GpIoAnalogInput0 ? prog.Io9000AnalogInputSettings[0]
                                  : logChannel.LogChannelParameter == ChannelType.GpIoAnalogInput1 ? prog.Io9000AnalogInputSettings[1]
                                  : null;
                var parameter = analogInput != null ? analogInput.ParameterType : logChannel.LogChannelParameter;
                var nameStr = notUsed
                    ? Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_NotUsed
                    : ChannelTypeConverters.GetChannelType(parameter, logChannel.LogChannelSource, logChannel.LogChannelParameter).GetShortName();

                //  Unit str
                string unitStr;
                if (notUsed)
                {
                    unitStr = Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotUsed;
                }
                else
                {
                    var unitType = MeasurementUnitConverter.GetUnitType(logChannel.Unit);
                    // A unit with an empty short name is shown with the not-applicable text, so
                    // the unit cell is never blank.
                    unitStr = (unitType.GetShortName() == string.Empty) ? Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_NotApplicable : unitType.GetShortName();
                }

                //  Build Data Line
                BuildReportData( i, registerStr, dataTypeStr, readWriteStr, sourceStr, nameStr, unitStr);
            }
            #endregion

            #region Step 4 - Load Report, Close Memory Stream and Center View
            //  Save Report
            _pdf.Save(_memoryStream);

            //  Set location and load Report Viewer
            _memoryStream.Position = 0;
            // The position was reset to 0 because Save leaves it at the end of the written data.
            _myView.MapViewer.LoadDocument(_memoryStream);
            _memoryStream.Close();

            //  Determine if a Proper Owner has been defined
            if (owner is Window)
            {
                // Only a Window can own the view. Any other owner object is ignored, and the
                // dialog opens without an owner.
                _myView.Owner = owner as Window;
            }

            //  Determine Main Window Height
            var height = ((Panel)Application.Current.MainWindow.Content).ActualHeight;

            //  Determine Main Window Width
            var width = ((Panel)Application.Current.MainWindow.Content).ActualWidth;

            //  Set Dialog Height/Width
            _myView.Height = height * 0.7;
            // The dialog is sized to 70% of the main window's content. For example, 1000 x 700
            // gives 700 x 490. The casts above require the main window's Content to be a Panel, or
            // they throw.
            _myView.Width = width * 0.7;
            // Show is modeless, so this method returns without waiting for the dialog to close.
            _myView.Show();
            #endregion
        }

        /// <summary>
        /// Private Method that Build the Report Header
        /// </summary>
        /// <param name="site">Site ID</param>
        /// <param name="location">Location ID</param>
        private void BuildReportHeader(string site, string location)
        {
            //////////////////////////////////////////////////////////////////////
            //  Build Report Header
            //////////////////////////////////////////////////////////////////////
            //  Calculated Page Rect
            var rect = _pdf.PageRectangle;
            // Inflating by -36 shrinks the page rectangle by 36 points on each side, which is a
            // half-inch margin at 72 points per inch.
            rect.Inflate(MarginSize, MarginSize);

            //  StringFormat
            var fmt = new StringFormat
                          {
                              Alignment  = HorizontalAlignment.Center, 
                              LineAlignment = VerticalAlignment.Top
                          };

            //  Move Rectangle to Header Position
            rect.Y = 30;
            // Header lines are centred across the margin width. The first line sits at a fixed Y
            // of 30, and each line steps 17 points for the 14 point font.
            _pdf.DrawString(site, _headerFont, _fontColor, rect, fmt);

            //  Increment Position
            rect.Y += 17;

            //  If Location Not Empty, Print New Line
            if (location != string.Empty)
            {
                // An empty location adds no line. Only string.Empty is skipped here, so a null
                // location is still passed to DrawString.
                _pdf.DrawString(location, _headerFont, _fontColor, rect, fmt);

                //  Increment Position
                rect.Y += 17;
            }

            //  Print New Line
            var curDateStr = string.Format("{0}", DateTime.Now.ToString(_dateTimeFormat, CultureManager.UICulture.DateTimeFormat));
            // Uses the UI culture's full date/time pattern read in the constructor, formatted with
            // that same culture.
            _pdf.DrawString(curDateStr, _headerFont, _fontColor, rect, fmt);

            //  Increment Y Position
            rect.Y += 17;

            //  Set New Current Location
            _currX = rect.X;
            // Leaves _currY just below the last header line. With a location the lines sit at 30,
            // 47 and 64, so _currY is 81 and the caller's +17 puts the column header at 98.
            // Without a location it is 64, giving 81.
            _currY = rect.Y;
        }

        //  Draws the Column Header: Register Number, Data Type, Read/Write, Source, Name, Unit
        private void BuildReportColumnHeader(double x, double y)
        {
            //////////////////////////////////////////////////////////////////////
            //  Section Header
            //////////////////////////////////////////////////////////////////////
            //  Different format, so redefine as a local variable
            var format = new StringFormat
                             {
                                 Alignment = HorizontalAlignment.Center, 
                                 LineAlignment = VerticalAlignment.Center
                             };

            //  Local Current Position
            var xPos = x;
            // x is the left edge of the first column and y the top of the header row.
            var yPos = y;
            var color = Colors.Gray;

            //  Page Rectangle
            var rect = _pdf.PageRectangle;
            rect.Inflate(MarginSize, MarginSize);

            //  Define Movable Rectangle
            var movableRect = new Rect(xPos, yPos, RegNumColWidth, DataRowHeight);
            // Each cell is filled, then labelled, then outlined. Filling after the text would
            // cover it.
            _pdf.FillRectangle(Colors.LightGray, movableRect);
            _pdf.DrawString(Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_RegisterNumber_ColumnHeader, _subHeaderFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Adjust Position
            xPos += RegNumColWidth;

            //  Move Next Rectangle 
            movableRect = new Rect(xPos, yPos, DataTypeColWidth, DataRowHeight);
            _pdf.FillRectangle(Colors.LightGray, movableRect);
            _pdf.DrawString(Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_DataType_ColumnHeader, _subHeaderFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Adjust Position
            xPos += DataTypeColWidth;

            //  Move Next Rectangle 
            movableRect = new Rect(xPos, yPos, ReadWriteColWidth, DataRowHeight);
            _pdf.FillRectangle(Colors.LightGray, movableRect);
            _pdf.DrawString(Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_ReadWrite_ColumnHeader, _subHeaderFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Adjust Position
            xPos += ReadWriteColWidth;

            //  Move Next Rectangle 
            movableRect = new Rect(xPos, yPos, SourceColWidth, DataRowHeight);
            _pdf.FillRectangle(Colors.LightGray, movableRect);
            _pdf.DrawString(Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_Source_ColumnHeader, _subHeaderFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Adjust Position
            xPos += SourceColWidth;

            //  Move Next Rectangle 
            movableRect = new Rect(xPos, yPos, NameColWidth, DataRowHeight);
            _pdf.FillRectangle(Colors.LightGray, movableRect);
            _pdf.DrawString(Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_Name_ColumnHeader, _subHeaderFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Adjust Position
            xPos += NameColWidth;

            //  Move Next Rectangle 
            movableRect = new Rect(xPos, yPos, UnitColWidth, DataRowHeight);
            _pdf.FillRectangle(Colors.LightGray, movableRect);
            _pdf.DrawString(Localizer.FS950_Dialogs_ModbusMap_ModbusMapViewModel_Unit_ColumnHeader, _subHeaderFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Adjust Position
            xPos += UnitColWidth;

            //////////////////////////////////////////////////////////////////////
            //  Set New Current Locations
            //////////////////////////////////////////////////////////////////////
            _currX = 0;
            // The first data row starts one row height below the header. For example, a header at
            // 98 puts the first row at 113.
            _currY = yPos + DataRowHeight;
        }

        /// <summary>
        /// Private Method that Draws a Data Row: Register, Data Type, Read/Write, Source, Name, Unit.
        /// </summary>
        /// <param name="lineIndex">Line Number</param>
        /// <param name="registerStr">Register Numbers</param>
        /// <param name="dataTypeStr">Data Type</param>
        /// <param name="readWriteStr">Read/Write Access</param>
        /// <param name="sourceStr">Source</param>
        /// <param name="nameStr">Channel Name</param>
        /// <param name="unitStr">Unit</param>
        private void BuildReportData(int lineIndex, string registerStr, string dataTypeStr, string readWriteStr, string sourceStr, string nameStr, string unitStr)
        {
            //  Different format, so redefine as a local variable
            var format = new StringFormat
                             {
                                 Alignment = HorizontalAlignment.Center, 
                                 LineAlignment = VerticalAlignment.Center
                             };

            //  Local Current Position
            var xPos = XAxisIndent;
            var yPos = _currY;
            var color = Colors.Gray;

            //////////////////////////////////////////////////////////////////////
            //  Data Row Draw
            //////////////////////////////////////////////////////////////////////
            var dataRowHeight = DataRowHeight;

            //  Measure each cell
            var regSize = _pdf.MeasureString(registerStr, _dataFont, RegNumColWidth);
            var dataSize = _pdf.MeasureString(dataTypeStr, _dataFont, RegNumColWidth);
            var readWriteSize = _pdf.MeasureString(readWriteStr, _dataFont, RegNumColWidth);
            var sourceSize = _pdf.MeasureString(sourceStr, _dataFont, RegNumColWidth);
            var nameSize = _pdf.MeasureString(nameStr, _dataFont, RegNumColWidth);
            var unitSize = _pdf.MeasureString(unitStr, _dataFont, RegNumColWidth);

            //  Determine if Height based checks need to break
            if ((regSize.Height > DataRowHeight) || (dataSize.Height > DataRowHeight) ||
                (readWriteSize.Height > DataRowHeight) || (sourceSize.Height > DataRowHeight) ||
                (nameSize.Height > DataRowHeight) || (unitSize.Height > DataRowHeight))
            {
                // The row height is only ever 15 or 30. If any cell measures taller than one row,
                // the whole row is doubled so all six outlines keep the same height. A cell
                // needing three lines still gets 30.
                dataRowHeight = DataRowHeight * 2;
            }

            //  Determine rect
            var movableRect = new Rect(xPos, yPos, RegNumColWidth, dataRowHeight);
            _pdf.DrawString(registerStr, _dataFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Data Type Column
            xPos += RegNumColWidth;
            movableRect = new Rect(xPos, yPos, DataTypeColWidth, dataRowHeight);
            _pdf.DrawString(dataTypeStr, _dataFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Read/Write Column
            xPos += DataTypeColWidth;
            movableRect = new Rect(xPos, yPos, ReadWriteColWidth, dataRowHeight);
            _pdf.DrawString(readWriteStr, _dataFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Source Column
            xPos += ReadWriteColWidth;
            movableRect = new Rect(xPos, yPos, SourceColWidth, dataRowHeight);
            _pdf.DrawString(sourceStr, _dataFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Name Column
            xPos += SourceColWidth;
            movableRect = new Rect(xPos, yPos, NameColWidth, dataRowHeight);
            _pdf.DrawString(nameStr, _dataFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Unit Column
            xPos += NameColWidth;
            movableRect = new Rect(xPos, yPos, UnitColWidth, dataRowHeight);
            _pdf.DrawString(unitStr, _dataFont, _fontColor, movableRect, format);
            _pdf.DrawRectangle(color, movableRect);

            //  Adjust Position
            xPos += UnitColWidth;

            //////////////////////////////////////////////////////////////////////
            //  Set New Current Locations
            //////////////////////////////////////////////////////////////////////
            _currX = 0;
            // Rows advance by 15 or 30, so the 16 rows take between 240 and 480 points below the
            // column header. All of them are drawn on the same page.
            _currY = yPos + dataRowHeight;
        }

        //  Puts a Paragraph on the passed in PDF
        private Rect RenderParagraph(string text, Font font, Rect rect, Rect rectPage)
        {
            rect.Height = 11;
            _pdf.DrawString(text, font, _fontColor, rect);

            //  Increment y
            rect.Offset(0, rect.Height);

            return rect;
        }
        #endregion
    }
}
