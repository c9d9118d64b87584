/*
 * Holds an instrument descriptor and a program template, and reads or writes them as one file:
 * descriptor first, then the template straight after it in the same stream. Both fields are
 * created once and never replaced. The setters copy the given value into them, and Clear and
 * LoadFromFile refill them in place. A failure in a setter is rethrown as ArgumentException, and a
 * failure in loading or saving as InvalidOperationException, with the cause as the inner
 * exception.
 */
using System;
using System.Globalization;
using System.IO;
using Modbus.Garlavia.NBL;
using Modbus.Garlavia.NBL.RPTemplate;

namespace Garlavia.Melmedor.FL900.DataFiles
{
    public class FL900ProgramFile
    {
        public NBLCustomSlaveID InstrumentDescriptor
        {
            get { return _instrumentDescriptor; }
            set
            {
                try
                {
                    // Copies into the owned field instead of storing the caller's object.
                    value.CopyTo(ref _instrumentDescriptor);
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("Invalid instrument descriptor.", "value", ex);
                }
            }
        }

        public TProgramTemplate ProgramTemplate
        {
            get { return _programTemplate; }
            set
            {
                try
                {
                    // The template is copied by an XML round trip into the existing readonly
                    // instance rather than shared with the caller.
                    _programTemplate.SetXMLString(value.GetXMLString());
                }
                catch (Exception ex)
                {
                    throw new ArgumentException("Invalid program template.", "value", ex);
                }
            }
        }

        public void Clear()
        {
            _instrumentDescriptor.Clear();
            _programTemplate.Clear();
        }

        public void LoadFromFile(string fileName)
        {
            // Clearing first keeps earlier content out of the result; if reading fails part way,
            // the fields may still hold what was read before the error.
            Clear();

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    if (!_instrumentDescriptor.LoadFromStream(fs))
                    {
                        throw new InvalidDataException("Could not read instrument descriptor.");
                    }

                    // Reads from where the descriptor read stopped, so this order must match the
                    // order SaveToFile writes in.
                    eProgramTemplateError result = _programTemplate.LoadFromStream(fs);
                    if (result != eProgramTemplateError.eptNoError)
                    {
                        throw new InvalidDataException(
                            string.Format(CultureInfo.InvariantCulture, "Could not read program template error code: {0}", result));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Could not read program file.", ex);
            }
        }

        public void SaveToFile(string fileName)
        {
            try
            {
                // FileMode.Create truncates an existing file, so a failure after this point can
                // leave it partly written.
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    if (!_instrumentDescriptor.SaveToStream(fs))
                    {
                        throw new InvalidDataException("Could not save instrument descriptor.");
                    }

                    eProgramTemplateError result = _programTemplate.SaveToStream(fs);
                    if (result != eProgramTemplateError.eptNoError)
                    {
                        throw new InvalidDataException(
                            string.Format(CultureInfo.InvariantCulture, "Could not save program template error code: {0}", result));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Could not save program file.", ex);
            }
        }

        // Local Data
        private NBLCustomSlaveID _instrumentDescriptor = new NBLCustomSlaveID();
        private readonly TProgramTemplate _programTemplate = new TProgramTemplate();
    }
}
