// Replaces the AV9000 sensor diagnostics types of the maker's instrument library MELMEDORModbus
// (namespace Modbus.Garlavia.AV9000.Diagnostics, used by both loggers' sides), which is not available.
namespace Modbus.Garlavia.AV9000.Diagnostics
{
    using System.Collections.Generic;

    public enum eDataType
    {
        DT_I16 = 0, I2 = 0, Short = 0, tInt16 = 0,
        DT_I32 = 1, I4 = 1, Int = 1, tInt32 = 1,
        DT_U16 = 2, UI2 = 2, UShort = 2, tUInt16 = 2,
        DT_U32 = 3, UI4 = 3, UInt = 3, tUInt32 = 3,
        DT_Float = 4, R4 = 4, Float = 4, tFloat = 4,
    }

    public enum eWordWidth
    {
        PS16BIT = 16, Bit16 = 16, _16 = 16, ebits_16 = 16,
    }

    public enum eScaleSelect
    {
        Scale3 = 0,
        Scale4 = 1,
        Scale5 = 2,
    }

    public enum ChannelId
    {
        Scale3 = 0,
        Scale4 = 1,
        Scale5 = 2,
    }

    public enum FftScaleOptionsEnum
    {
        Scale3 = 0,
    }

    public enum GraphTypeOptionsEnum
    {
        Line = 0,
        Bar = 1,
    }

    public enum X_AxisOptionsEnum
    {
        Hz = 0,
        fps = 1,
    }

    public enum Y_AxisOptionsEnum
    {
        Linear = 0,
        Log = 1,
    }

    public enum SensorTypeId
    {
        Av9000 = 9000,
    }

    /// <summary>One FFT spectrum: raw bin values around the zero bin.</summary>
    public class Spectrum
    {
        public Spectrum()
        {
            this.Data = new ulong[0];
        }

        public ulong[] Data { get; set; }
        public eWordWidth WordWidth { get; set; }
        public int Zero_Bin { get; set; }
        public double Bin_Hz { get; set; }
        public double Bin_Fps { get; set; }
        public double dB_fs { get; set; }
        public double dB_For_Zero { get; set; }

        public int Bins
        {
            get { return this.Data.Length; }
        }

        public ulong GetFFTDataRecord(int bin)
        {
            return this.Data[bin];
        }
    }

    /// <summary>One measured quantity over the sub-measurements of a reading.</summary>
    public class MeasRecord
    {
        public MeasRecord()
        {
            this.Label = string.Empty;
            this.Data = new double[0];
        }

        public string Label { get; set; }
        public eDataType DataType { get; set; }
        public double[] Data { get; set; }

        public int DataCount
        {
            get { return this.Data.Length; }
        }

        public double GetData(int index)
        {
            return this.Data[index];
        }
    }

    public class MeasurementData
    {
        public MeasurementData()
        {
            this.Records = new List<MeasRecord>();
        }

        public List<MeasRecord> Records { get; set; }

        public int MeasurementRecordCount
        {
            get { return this.Records.Count; }
        }

        public MeasRecord GetMeasurementRecord(int index)
        {
            return this.Records[index];
        }
    }

    /// <summary>One statistic of a spectrum.</summary>
    public class StatRecord
    {
        public string Name { get; set; }
        public double Value { get; set; }
    }

    public class StatisticData
    {
        public StatisticData()
        {
            this.DataList = new List<StatRecord>();
        }

        public List<StatRecord> DataList { get; set; }
    }

    /// <summary>The diagnostic file of an AV9000 reading: spectra, measurements and statistics.</summary>
    public class DiagnosticFile
    {
        public DiagnosticFile()
        {
            this.Spectra = new List<Spectrum>();
            this.MeasurementData = new MeasurementData();
            this.StatisticData = new StatisticData();
        }

        public List<Spectrum> Spectra { get; set; }
        public MeasurementData MeasurementData { get; set; }
        public StatisticData StatisticData { get; set; }

        public int SpectrumCount
        {
            get { return this.Spectra.Count; }
        }

        public Spectrum GetSpectrum(int index)
        {
            return this.Spectra[index];
        }
    }
}
