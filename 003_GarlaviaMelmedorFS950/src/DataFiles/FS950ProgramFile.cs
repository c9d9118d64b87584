/*
 * Reads and writes a binary program file made of an instrument descriptor followed by program
 * settings, in that fixed order on one stream. Both parts live in field instances created with the
 * object, and the setters load incoming values into them. Each load or save step turns its failure
 * into an InvalidDataException, and an outer catch wraps that in an InvalidOperationException.
 */
namespace Garlavia.Melmedor.FS950.DataFiles
{
    using System;
    using System.Globalization;
    using System.IO;
    using Garlavia.Melmedor.Infrastructure.Services;
    using Microsoft.Practices.ServiceLocation;

    public class FS950ProgramFile
    {
        private readonly ICommonDialogService _commonDlg;
        /// <summary>
        /// The setter passes the field by reference to value.CopyTo; a null value or a failed copy
        /// surfaces as ArgumentException carrying the original exception.
        /// </summary>
        public Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor InstrumentDescriptor { get { return _instrumentDescriptor;} set { try { value.CopyTo(ref _instrumentDescriptor); } catch (Exception exc) { throw new ArgumentException("Invalid instrument descriptor.", "value", exc); } } }
        /// <summary>
        /// The field is readonly, so assignment round-trips the value's XML into the existing
        /// instance instead of storing the caller's object.
        /// </summary>
        public Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings ProgramTemplate { get { return _programTemplate;} set { try { _programTemplate.SetXMLString(value.GetXMLString()); } catch (Exception exc) { throw new ArgumentException("Invalid program template.", "value", exc); } } }

        private Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor _instrumentDescriptor = new Modbus.Garlavia.FS950.InstrumentDescriptor.InstrumentDescriptor();
        private readonly Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings _programTemplate = new Modbus.Garlavia.FS950.ProgramSettings.ProgramSettings();

        /// <summary>
        /// Resolves the dialog service through the global ServiceLocator, so the locator must be
        /// configured before construction.
        /// </summary>
        public FS950ProgramFile()
        {
            _commonDlg = ServiceLocator.Current.GetInstance<ICommonDialogService>();
        }

        public void Clear()
        {
            _instrumentDescriptor.Clear();
            _programTemplate.Clear();
        }

        public void LoadFromFile(string fileName)
        {
            // Clearing first means a failed load leaves empty or partly loaded parts, not the
            // previous file's data.
            Clear();
            try
            {
                // Open file as a binary file.
                using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    // Read instrument descriptor header from file.
                    try { _instrumentDescriptor.LoadFromStream(fileStream); }
                    catch (Exception) { throw new InvalidDataException("Could not read instrument descriptor."); }

                    // Read program settings from file.
                    try { _programTemplate.LoadFromStream(fileStream); }
                    catch (Exception) { throw new InvalidDataException(String.Format(CultureInfo.InvariantCulture, "Could not read program template error code")); }
                }
            }
            catch (Exception exc) { throw new InvalidOperationException("Could not read program file.", exc); }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file; writing descriptor then template matches the
        /// order LoadFromFile reads them.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            try
            {
                // Create the file and open it as a binary file.
                using (var fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    // Save instrument header to the file.
                    try { _instrumentDescriptor.SaveToStream(fileStream); }
                    catch (Exception) { throw new InvalidDataException("Could not save instrument descriptor."); }

                    // Save program settings to the file.
                    try { _programTemplate.SaveToStream(fileStream); }
                    catch (Exception) { throw new InvalidDataException(String.Format(CultureInfo.InvariantCulture, "Could not save program template.")); }
                }
            }
            catch (Exception exc) { throw new InvalidOperationException("Could not save program file.", exc); }
        }
    }
}
