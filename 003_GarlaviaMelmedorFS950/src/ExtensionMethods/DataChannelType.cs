/*
 * Wraps a channel type with its numeric Id and reads its abbreviation and full name from the
 * resource manager, using keys built from the member name. A static constructor builds two shared
 * tables, one by Id and one by channel type, holding one instance for every defined enum value. A
 * static CultureInfo chooses the language for all instances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Garlavia.Melmedor.Infrastructure.Properties;
using GARLAVIA = Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.ExtensionMethods
{
    public class DataChannelType
    {
        private const string ResourcePrefix = "Modbus_Garlavia_FS950_DataChannelType_";

        static DataChannelType()
        {
            DataChannelTypesById = new Dictionary<short, DataChannelType>();
            DataChannelTypesByChannelType = new Dictionary<GARLAVIA.ChannelType, DataChannelType>();

            // If two members shared a number, Add would throw here and fail the type's static
            // initialization.
            foreach (GARLAVIA.ChannelType channelType in Enum.GetValues(typeof (GARLAVIA.ChannelType)))
            {
                var dataChannelType = new DataChannelType(channelType);
                DataChannelTypesById.Add((short) channelType, dataChannelType);
                DataChannelTypesByChannelType.Add(channelType, dataChannelType);
            }
        }

        /// <summary>
        /// Instances created directly are not the same objects as those held in the shared tables.
        /// </summary>
        public DataChannelType(GARLAVIA.ChannelType channelType)
        {
            ChannelType = channelType;
            Id = (short) ChannelType;
        }

        /// <summary>
        /// Shared by every instance; when it is null, GetString uses the current UI culture.
        /// </summary>
        public static CultureInfo CultureInfo { get; set; }

        public static IDictionary<short, DataChannelType> DataChannelTypesById { get; private set; }

        public static IDictionary<GARLAVIA.ChannelType, DataChannelType> DataChannelTypesByChannelType { get; private set; }

        public string Abbreviation
        {
            get
            {
                // The key is built from the enum member name. For example, Flow1 gives
                // "Modbus_Garlavia_FS950_DataChannelType_Flow1_Abbreviation". If a member is
                // renamed without a matching resource, GetString returns null.
                var dataChannelAbbreviationId = ResourcePrefix + ChannelType + "_Abbreviation";
                string dataChannelAbbreviation = Resources.ResourceManager.GetString(dataChannelAbbreviationId, CultureInfo);
                return dataChannelAbbreviation;
            }
        }

        public GARLAVIA.ChannelType ChannelType { get; private set; }

        public string FullName
        {
            get
            {
                // Uses the same key pattern as Abbreviation with a _FullName suffix; a missing
                // resource gives null.
                var dataChannelFullNameId = ResourcePrefix + ChannelType + "_FullName";
                string dataChannelFullName = Resources.ResourceManager.GetString(dataChannelFullNameId, CultureInfo);
                return dataChannelFullName;
            }
        }

        public short Id { get; private set; }
    }
}
