/*
 * A timestamped row of measurements keyed by channel key, in which every expected channel appears
 * and holds null when no value was supplied.
 */
using System;
using System.Collections.Generic;
using Garlavia.Melmedor.DataModel;

namespace Garlavia.Melmedor.Infrastructure.MeasurementsManager
{
    public class MeasurementsRecord
    {
        public DateTime InstrumentTime { get; set; }

        /// <summary>
        ///     The key can be used to look up channel in SiteChannelInventory
        /// </summary>
        public IDictionary<String, Double?> Measurements { get; set; }

        public MeasurementsRecord(DateTime instrumentTime, IEnumerable<String> channelKeys,
            IDictionary<String, Double?> measurements)
        {
            InstrumentTime = instrumentTime;

            Measurements = new Dictionary<String, Double?>();
            // Seeds every key with null; a duplicate key in channelKeys makes Add throw.
            foreach (var channelKey in channelKeys)
                Measurements.Add(channelKey, null);

            // Indexer assignment overwrites seeded entries and also adds keys not in channelKeys;
            // keys A and B with measurements {B: 2} give {A: null, B: 2}.
            foreach (var kvp in measurements)
                Measurements[kvp.Key] = kvp.Value;
        }
    }
}
