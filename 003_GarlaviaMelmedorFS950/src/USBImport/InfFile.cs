/*
 * Loads an instrument info file from a stream and checks it before exposing its contents.
 * LoadFromStream first reads the whole file into memory and compares its last two bytes with a
 * Modbus CRC of everything before them. It then rewinds to the starting position, loads an
 * InstrumentDescriptor, reads one version byte and, for versions 1 to 3, reads sixteen bytes as
 * eight byte-swapped 16-bit CRC values. Clear runs at the start of every load, so a file that
 * fails the CRC check leaves every CRC at zero and InstDesc null.
 */
using System;
using System.IO;

using Modbus;
using Modbus.Garlavia.FS950.InstrumentDescriptor;

namespace Garlavia.Melmedor.FS950.USBImport
{
    /// <summary>
    /// Holds the values parsed from one file; a single instance can be reloaded, and each load
    /// replaces all earlier values.
    /// </summary>
    public class InfFile
    {
       public InfFile()
       {
          Clear();
       }

       /// <summary>
       /// Each of the eight CRC properties stays 0 until LoadFromStreamVersion1 fills it from the
       /// header that follows the instrument descriptor.
       /// </summary>
       public ushort DataLogCrc
       {
          get;
          private set;
       }

       public ushort MfgSettingsCrc
       {
          get;
          private set;
       }

       public ushort GenSettingsCrc
       {
          get;
          private set;
       }

       public ushort FileLogCrc
       {
          get;
          private set;
       }

       public ushort PgmSettingsCrc
       {
          get;
          private set;
       }

       public ushort SampleLogCrc
       {
          get;
          private set;
       }

       public ushort AlarmLogCrc
       {
          get;
          private set;
       }

       public ushort EventLogCrc
       {
          get;
          private set;
       }

       /// <summary>
       /// Null until a load passes the whole-file CRC check; it is set before the descriptor is
       /// parsed, so a descriptor that then fails to parse can leave a partly loaded object here.
       /// </summary>
       public InstrumentDescriptor InstDesc
       {
          get;
          private set;
       }

       /// <summary>
       /// Resets to the empty state so values from an earlier load never mix with the next one.
       /// </summary>
       private void Clear()
       {
            AlarmLogCrc = 0;
            DataLogCrc = 0;
            EventLogCrc = 0;
            FileLogCrc = 0;
            GenSettingsCrc = 0;
            MfgSettingsCrc = 0;
            PgmSettingsCrc = 0;
            SampleLogCrc = 0;
            InstDesc = null;
       }

        /// <summary>
        /// Swaps the high and low bytes, for example 0x1234 becomes 0x3412. BitConverter reads in
        /// machine byte order, so on little-endian hosts the swap treats the first stored byte as
        /// the high byte.
        /// </summary>
        private static ushort ReverseBytes(ushort value)
        {
            return (ushort) (((value & 0xff) << 8) | ((value & 0xff00) >> 8));
        }

       /// <summary>
       /// Only a failure to open the file is wrapped in InvalidOperationException with the file
       /// name; parse errors reach the caller as LoadFromStream throws them.
       /// </summary>
       public void LoadFromFile(string fileName)
       {
          FileStream inFileStrm;

          try
          {
             inFileStrm = new FileStream(fileName, FileMode.Open, FileAccess.Read);
          }
          catch (Exception e)
          {
             throw new InvalidOperationException(string.Format("Error loading FL1500 INF File settings from file: '{0}'.", fileName), e);
          }

          using (inFileStrm)
          {
             // The whole file length is passed as totalSize, cast to int, and the using block
             // closes the file whether parsing succeeds or throws.
             LoadFromStream(inFileStrm, (int) inFileStrm.Length);
          }
       }

       /// <summary>
       /// totalSize is the byte count from the current position to the end of the data, trailing
       /// CRC included. The stream is read twice from the same start, once whole for the CRC and
       /// once field by field, so it must support setting Position.
       /// </summary>
       public void LoadFromStream(Stream stream, int totalSize)
       {
          int infoVersion;
          // Saved so the stream can go back here after the full read moves it to the end.
          long currentPos = stream.Position;
          Clear();

          //read entire file into memory to calculate CRC
          byte[] buffer = new byte[totalSize];
          try
          {
             stream.Read(buffer, 0, totalSize);
          }
          catch (Exception)
          {
             throw new FileFormatException("1500InfoFile");
          }

          //check the CRC
          ushort fileCrc16 = ReverseBytes(BitConverter.ToUInt16(buffer, totalSize - 2));
          // The CRC covers every byte except the last two, which hold the stored CRC. A totalSize
          // under 2 makes the offset above out of range, and BitConverter throws before this
          // comparison.
          ushort calcCrc16 = ModbusChecksum.CalculateCrc(buffer, 0, (uint) (totalSize - 2));

          if (fileCrc16 != calcCrc16)
          {
             throw new FileFormatException("1500InfoFile");
          }

          //read the instrument descriptor
          InstDesc = new InstrumentDescriptor();

          // The descriptor begins at the first byte of the data, so the position moved by the
          // whole-buffer read has to be restored.
          stream.Position = currentPos;

          try
          {
              InstDesc.LoadFromStream(stream);
          }
          catch (Exception)
          {
              throw new FileFormatException("Instrument Descriptor");
          }

          try
          {
              // ReadByte returns -1 at the end of the stream, which reaches the default case and
              // is reported as unsupported version -1.
              infoVersion = stream.ReadByte();
          }
          catch (Exception e)
          {
              throw new InvalidOperationException("Could not read the INF File version.", e);
          }

          // Versions 1, 2 and 3 share one header layout; any other value, including 0, throws.
          switch (infoVersion)
          {
              case 1:
              case 2:
              case 3:
                  LoadFromStreamVersion1(stream); // All versions have the same header format
                  break;
              default:
             throw new InvalidOperationException(string.Format("INF File version '{0}' is not supported.", infoVersion));
          }
       }

       /// <summary>
       /// The header is sixteen bytes: eight 16-bit words in the order data log, manufacturing
       /// settings, general settings, file log, program settings, alarm log, sample log and event
       /// log. The alarm log word at offset 10 comes before the sample log word at offset 12, which
       /// is a different order from the property declarations.
       /// </summary>
       private void LoadFromStreamVersion1(Stream stream)
       {
          byte[] buffer = new byte[16];

          try
          {
             stream.Read(buffer, 0, 16);
          }
          catch (Exception)
          {
             throw new FileFormatException("Could not read the FL1500 Info from stream");
          }

          DataLogCrc = ReverseBytes(BitConverter.ToUInt16(buffer, 0));
          MfgSettingsCrc = ReverseBytes(BitConverter.ToUInt16(buffer, 2));
          GenSettingsCrc = ReverseBytes(BitConverter.ToUInt16(buffer, 4));
          FileLogCrc = ReverseBytes(BitConverter.ToUInt16(buffer, 6));
          PgmSettingsCrc = ReverseBytes(BitConverter.ToUInt16(buffer, 8));
          AlarmLogCrc = ReverseBytes(BitConverter.ToUInt16(buffer, 10));
          SampleLogCrc = ReverseBytes(BitConverter.ToUInt16(buffer, 12));
          EventLogCrc = ReverseBytes(BitConverter.ToUInt16(buffer, 14));
       }
    }
}
