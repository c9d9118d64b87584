/*
 * Writes a sequence of objects to a delimited text file. ExporterBase checks a list of ExportField
 * descriptors and, for each item, reads the named properties by reflection and reduces them to one
 * value per field, optionally through a value or multi-value converter. SeparatedValueExporter
 * writes optional free header lines, a column header row built from the field descriptions, and
 * then one separator-joined record per item with string values quoted.
 */
namespace Garlavia.Melmedor.Infrastructure.Export
{
    using System.Collections.Generic;
    using System.Collections;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Data;
    using System.Globalization;

    /// <summary>
    /// Abstract base class for exporting data to a file.
    /// </summary>
    /// Property names are required.
    /// If more than one property name is specified then a MultiValueConverter object is required.
    public abstract class ExporterBase
    {
        /// <summary>
        /// Enumerated once per Export call; it is non-generic, so any collection can be passed.
        /// </summary>
        public IEnumerable DataSource
        {
            get;
            private set;
        }

        public IList<ExportField> ExportFields
        {
            get;
            set;
        }

        protected ExporterBase(IEnumerable dataSource, IList<ExportField> exportFields)
        {
            if(dataSource == null)
            {
                throw new ArgumentNullException("dataSource");
            }
            if(exportFields == null)
            {
                throw new ArgumentNullException("exportFields");
            }
            // An empty field list is rejected, so every record has at least one column.
            if(exportFields.Count == 0)
            {
                throw new ArgumentException("exportFields");
            }

            DataSource = dataSource;
            ExportFields = exportFields;
            // Validation runs only here, so fields assigned to ExportFields later are never
            // checked.
            ValidateExportFields();
        }

        /// <summary>
        /// Returns one value per export field in field order, ready to be passed to
        /// BuildExportRecord.
        /// </summary>
        protected IList GetExportValues(Object item)
        {
            if(item == null)
            {
                throw new ArgumentNullException("item");
            }

            IList exportValues = new List<Object>();
            // Properties are looked up on each item's runtime type, so a source holding several
            // item types resolves each item's own properties.
            Type type = item.GetType();
            foreach (var exportField in ExportFields)
            {
                //Create a list of the values for these properties of "item"
                int index = 0;
                object[] values = new object[exportField.PropertyNames.Count];
                foreach (var propertyName in exportField.PropertyNames)
                {
                    // The name ".this" selects the item itself rather than a property, for example
                    // to hand the whole object to a converter.
                    if(propertyName == ".this")
                    {
                        values[index++] = item;
                    }
                    else
                    {
                        // GetProperty returns null for an unknown name, so a misspelled property
                        // name makes the next line throw a NullReferenceException.
                        PropertyInfo propertyInfo = type.GetProperty(propertyName);
                        values[index++] = propertyInfo.GetValue(item, null);
                    }
                }
                //If there is only one value, and there is no ValueConverter then add the value to the list, otherwise use either ValueConverter or MultiValueConverter on this value.
                if(exportField.PropertyNames.Count == 1 && exportField.ValueConverter == null)
                {
                    // A lone value without a converter is added unchanged, so BuildExportRecord
                    // decides quoting from its runtime type.
                    exportValues.Add(values[0]);
                }
                else if(exportField.PropertyNames.Count == 1 && exportField.ValueConverter != null)
                {
                    // Converters receive String as target type, no parameter and the current UI
                    // culture.
                    exportValues.Add(exportField.ValueConverter.Convert(values[0], typeof(String), null, CultureInfo.CurrentUICulture));
                }
                else
                {
                    //Multiple property names so use MultiValueConverter
                    exportValues.Add(exportField.MultiValueConverter.Convert(values, typeof(String), null, CultureInfo.CurrentUICulture));
                }
            }

            return exportValues;
        }

        public abstract void Export();

        /// <summary>
        /// Each field needs at least one property name, and a field with several names needs a
        /// MultiValueConverter; a field with a single name ignores any MultiValueConverter it has.
        /// </summary>
        private void ValidateExportFields()
        {
            foreach(var exportField in ExportFields)
            {
                if(exportField.PropertyNames == null || exportField.PropertyNames.Count == 0)
                {
                    throw new InvalidOperationException("exportField.PropertyNames");
                }

                if (exportField.PropertyNames.Count > 1 && exportField.MultiValueConverter == null)
                {
                    throw new InvalidOperationException("exportField.MultiValueConverter");
                }
            }
        }
    }

    /// <summary>
    /// Describes one output column: its header text, the property names whose values feed it, and
    /// the converter that reduces them to one value.
    /// </summary>
    public class ExportField
    {
        public String Description { get; set; }
        public IList<String> PropertyNames { get; set; }
        public IValueConverter ValueConverter { get; set; }
        public IMultiValueConverter MultiValueConverter { get; set; }
    }

    public class SeparatedValueExporter : ExporterBase
    {
        public FileInfo FileInfo { get; private set; }

        public IList<String> Headers { get; set; } 

        public String SeparationString { get; set; }

        /// <summary>
        /// Wraps string values; an occurrence inside a value is doubled to escape it, as in CSV.
        /// </summary>
        public String StringDelineationString { get; set; }

        public SeparatedValueExporter(FileInfo fileInfo, IEnumerable dataSource, IList<ExportField> exportFields, String separationString = "")
            : base(dataSource, exportFields)
        {
            if(fileInfo == null)
            {
                throw new ArgumentNullException("fileInfo");
            }
            if (separationString == null)
            {
                throw new ArgumentNullException("separationString");
            }

            FileInfo = fileInfo;

            // An empty separator (the default) means the separator is chosen from the file
            // extension.
            if (String.IsNullOrEmpty(separationString))
            {
                // The extension check is case-sensitive: "out.tsv" gets a tab, while "out.csv",
                // "out.txt" or "out.TSV" get a comma.
                SeparationString = fileInfo.Extension == ".tsv" ? "\t" : ",";
            }
            else
            {
                SeparationString = separationString;
            }

            // Starts as a double quote; setting it to empty turns off both quoting and escaping.
            StringDelineationString = "\"";
        }

        /// <summary>
        /// A field whose Description is null leaves an empty column but keeps its separator, so
        /// descriptions A, null and B give "A",,"B".
        /// </summary>
        private String BuildColumnHeaderRecord()
        {
            String headerRecord = String.Empty;
            for(int i = 0; i < ExportFields.Count; ++i)
            {
                if (ExportFields[i].Description != null)
                {
                    headerRecord += StringDelineationString;
                    headerRecord += ExportFields[i].Description;
                    headerRecord += StringDelineationString;
                }

                if (i + 1 != ExportFields.Count)
                {
                    headerRecord += SeparationString;
                }
            }

            return headerRecord;
        }

        /// <summary>
        /// Only values whose runtime type is exactly String are quoted; other values are formatted
        /// with the current UI culture, and null values become empty columns.
        /// </summary>
        private String BuildExportRecord(IList values)
        {
            if(values == null)
            {
                throw new ArgumentNullException("values");
            }

            String record = String.Empty;

            for(int i = 0; i < values.Count; ++i)
            {
                if(values[i] != null)
                {
                    if(values[i].GetType() == typeof (String))
                    {
                        // For example, the value He said "hi" is written as "He said ""hi""".
                        record += StringDelineationString;
                        record += String.IsNullOrEmpty(StringDelineationString)
                            ? (String)values[i]
                            : ((String)values[i]).Replace(StringDelineationString, StringDelineationString + StringDelineationString);
                        record += StringDelineationString;
                    }
                    else
                    {
                        record += String.Format(CultureInfo.CurrentUICulture, "{0}", values[i]);
                    }
                }

                // Separators go only between columns, never after the last one.
                if(i + 1 != values.Count)
                {
                    record += SeparationString;
                }
            }

            return record;
        }

        public override void Export()
        {
            // The StreamWriter path constructor replaces any existing file, and the using block
            // closes it even if a later step throws.
            using(StreamWriter streamWriter = new StreamWriter(FileInfo.FullName))
            {
                if(Headers != null)
                {
                    // Each header line is written as a single quoted string, and a null entry
                    // writes a blank line.
                    foreach(var header in Headers)
                    {
                        if(header == null)
                        {
                            streamWriter.WriteLine();
                        }
                        else
                        {
                            streamWriter.WriteLine(StringDelineationString + (String.IsNullOrEmpty(StringDelineationString)
                                ? header
                                : header.Replace(StringDelineationString, StringDelineationString + StringDelineationString)) + StringDelineationString);
                        }
                    }
                }

                streamWriter.WriteLine(BuildColumnHeaderRecord());

                // Each item goes through GetExportValues and then BuildExportRecord, giving one
                // line per item.
                var enumerator = DataSource.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    Object item = enumerator.Current;
                    IList item2 = GetExportValues(item);
                    streamWriter.WriteLine(BuildExportRecord(item2));
                }
            }
        }
    }
}
