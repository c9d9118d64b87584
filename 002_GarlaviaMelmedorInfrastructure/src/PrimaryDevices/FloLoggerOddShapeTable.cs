using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Garlavia.Melmedor.Infrastructure.PrimaryDevices
{
    /// <summary>
    /// Class for FloLoggerOddShaper tables. These allow calculation of area and area to level multiplier from a level.
    /// </summary>
    public class FloLoggerOddShapeTable
    {
        /// <summary>
        /// Number of data rows in a table file
        /// </summary>
        private const byte DataRows = 64;

        /// <summary>
        /// File signature (required for successfsul load
        /// </summary>
        private const string Filetag = "CSTABLE";

        /// <summary>
        /// Value to indicate start of table data. NOTE, filter might be case sensitive
        /// </summary>
        private const string TableDataStartChar = "[";

        /// <summary>
        /// Version number of table file (different versions have
        /// different data, but this class will only reuse the one that we are coded for.
        /// For any other type of file, we will indicate that we cannot
        /// process it.
        /// </summary>
        private const byte Version1 = 1;

        /// <summary>
        /// Tag for the type of data
        /// </summary>
        private const byte AvLevelAreaType = 1;

        /// <summary>
        /// Signature to indicate end of multi line comment in the table file
        /// </summary>
        private const string CommentEndSignature = "@@";

        /// <summary>
        /// Values read from table.
        /// </summary>
        private string[] _fStrings;

        /// <summary>
        /// Comments comment data in table. Not used yet, but it may be useful in showing settings
        /// that have been changed by a user from a default/canned settings file
        /// </summary>
        private string _commentBlock;

        /// <summary>
        /// Level values of the table, evenly spaced from zero to the max height
        /// </summary>
        private double[] _LevelValues;

        /// <summary>
        /// Area result
        /// </summary>
        private double[] _AreaValues;

        /// <summary>
        /// Area multiplier values
        /// </summary>
        private double[] _MultiplierValues;

        /// <summary>
        /// Flag to incicate data was successfully loaded and in proper n/d format
        /// </summary>
        private bool _isValid;

        /// <summary>
        /// Constructor
        /// </summary>
        public FloLoggerOddShapeTable()
        {
            _isValid = false;
            // Tables always hold 64 rows. The arrays are sized once here and overwritten by each
            // load.
            _LevelValues = new double[DataRows];
            _AreaValues = new double[DataRows];
            _MultiplierValues = new double[DataRows];
        }

        /// <summary>
        /// Maximum height. Data table contains levels from zero to this, evenly spaced.
        /// </summary>
        public double MaxHeight
        {
            // Reads back the top table level, which is 0 until a max height has been set.
            get { return _LevelValues[DataRows - 1]; }

            set
            {
                UpdateMaxHeight(value);
            }
        }

        /// <summary>
        /// Update the max height
        /// </summary>
        /// <param name="newMax">New max height</param>
        private void UpdateMaxHeight( double newMax)
        {
            int i = 0;
            // Levels run from 0 to newMax in 63 equal steps, so the last entry equals newMax.
            // Example: newMax 6.3 gives 0, 0.1, 0.2 ... 6.3.
            double hStep = newMax / (DataRows - 1); // spacing of height data

            while (i < DataRows)  // size of data
            {
                _LevelValues[i] = (double)i++ * hStep;
            }
        }
            
      
        /// <summary>
        /// Load area and multiplier data from a file
        /// </summary>
        /// <param name="fName">Path and name of file</param>
        /// <returns>true if file was successfully loaded</returns>
        public bool LoadFromFile (string fName)
        {
            if (!File.Exists(fName))
                return false;

            _fStrings = File.ReadAllLines(fName);

            // Nine lines are needed for the header lines read by index below.
            if (_fStrings.Count() < 9)
                return false;

            // 1: Verify file is a FloLogger table
            if (_fStrings[0] != Filetag)
            {
                return false;
            }

            // 2: Verify the file type is correct
            int i = _fStrings[1].LastIndexOf(':');

            if (i < 0)
                return false;

            byte val = Convert.ToByte(_fStrings[1].Substring(i + 1));
            if (val != Version1)
            {
                return false;
            }

            i = _fStrings[2].LastIndexOf(':');

            if (i < 0)
                return false;

            val = Convert.ToByte(_fStrings[2].Substring(i + 1));
            if (val != AvLevelAreaType)
            {
                return false;
            }

            // 3: Skip data we aren't using
            i = _fStrings[5].LastIndexOf(':');
            if (i < 0)
                return false;

            // The decimal separator is fixed to '.', so table files parse the same under any
            // Windows regional setting.
            var nformat = new NumberFormatInfo() { NumberDecimalSeparator = ".", NumberGroupSeparator = "," };

            _isValid = false;

            try
            {
                MaxHeight = Convert.ToDouble(_fStrings[5].Substring(i + 1), nformat);
            }
            catch (Exception )
            {
                return false;
            }

            // Any multi line comment finishes with '@@'

            int e = 7;    // index of first possible comment string
            _commentBlock = string.Empty;
            while (e < _fStrings.Count() - 1)
            {
                var sline = _fStrings[e];
                e++;
                i = sline.LastIndexOf( CommentEndSignature, StringComparison.Ordinal);
                if (i == 0)
                    break;
                if (i <= 0)
                {
                    _commentBlock += "\r\n" + sline;
                    continue;
                }

                _commentBlock += sline.Substring(0, i - 1);
                break;
            }

            // find start of table data

            while ( e < _fStrings.Count() - 1)
            {
                // The line holding "[" is itself skipped and data starts on the next line. If no
                // such line exists, e ends at the last line and the row count check below fails.
                if (_fStrings[e].LastIndexOf(TableDataStartChar, StringComparison.Ordinal) >= 0)
                {
                    e++;
                    break;
                }
                e++;
            }

            // check for enough data points
            if ( e + DataRows > _fStrings.Count() - 1)
            {
                return false;
            }

            // Each data row holds area and multiplier
            for (int k = 0; k < DataRows; k++)
            {
                try
                {
                    // Each row is "area,multiplier". Fields after the second are ignored, and a
                    // row with one field or a bad number fails the whole load.
                    var tp = _fStrings[e].Split(',');
                    _AreaValues[k] = Convert.ToDouble(tp[0],nformat);
                    _MultiplierValues[k] = Convert.ToDouble(tp[1], nformat);
                    e++;
                }
                catch(Exception )
                {
                    return false;
                }
            }

            _isValid = Validate();

            if (!_isValid)
                return false;

            return true;
        }

        /// <summary>
        /// Calculate area and multiplier from level value using interpolation
        /// </summary>
        /// <param name="level">Level to use for calculation</param>
        /// <param name="area">Resulting area w/o multiplier</param>
        /// <param name="multiplier">Resulting multiplier for area</param>
        /// <returns>True if data was successfully loaded</returns>
        public bool GetInterpolatedData( double level, out double area, out double multiplier)
        {
            // These defaults are what callers get whenever the method returns false: no area and a
            // neutral multiplier.
            area = 0;
            multiplier = 1;
            if (!_isValid)
                return false;

            double hStep = MaxHeight / (DataRows - 1);

            // A level of zero or below, or a MaxHeight of zero or below, returns false with area 0
            // and multiplier 1.
            if (level > 0 && hStep > 0)
            {
                int i = 0;
                // Finds the first row whose level is at or above the measured level. Example:
                // MaxHeight 63 gives hStep 1, and a level of 2.5 or of 3 both stop at i = 3.
                while (i * hStep < level)
                    i++;

                // A level above MaxHeight is clamped to the last row and gets that row's values
                // with no interpolation.
                if (i >= DataRows)
                    i = DataRows - 1;

                area = _AreaValues[i];
                multiplier = _MultiplierValues[i];


                // The first row and levels above the last row are returned as stored; other levels
                // are blended with the row below.
                if (i > 0 && level <= i * hStep)
                {
                    double h0 = (i - 1) * hStep;
                    double h1 = i * hStep;

                    double rangeFract = (level - h0) / (h1 - h0);

                    h0 = _AreaValues[i - 1];
                    h1 = area;
                    area = (rangeFract * (h1 - h0)) + h0;

                    h0 = _MultiplierValues[i - 1];
                    h1 = multiplier;

                    if (h0 > h1)
                        multiplier = h0 - (rangeFract * (h0 - h1));
                    else
                        multiplier = (rangeFract * (h1 - h0)) + h0;

                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check for data consistancy
        /// </summary>
        /// <returns></returns>
        private bool Validate()
        {
            double a = -1;
            // Areas must rise strictly from row to row, so a repeated value or any drop rejects
            // the table. Starting from -1 also rejects a first area of -1 or lower.
            foreach(double d in _AreaValues)
            {
                if (a >= d)
                    return false;

                a = d;
            }
            

            return true;
        }
    }
}
