/*
 * Defines a fixed catalogue of two unit options, each pairing a string key with a
 * DefaultLogChannelUnitOptionType, and exposes it as a list plus lookups by key and by type. The
 * static constructor fills the list first and then builds both dictionaries from it, so the first
 * use of any static member sees populated collections. Each entry needs a unique key and a unique
 * type, because both dictionaries are filled with Add.
 */
using System.Collections.Generic;

namespace Garlavia.Melmedor.Infrastructure.Units
{
    /// <summary>
    /// Indicates which unit settings the default unit conversion should use
    /// </summary>
    public class DefaultLogChannelUnitOption
    {
        // class constants
        public const string PreferredUnits = "PreferredUnits";
        public const string SiteProgrammingUnits = "SiteProgrammingUnits";

        // static properties
        public static List<DefaultLogChannelUnitOption> AllDefaultLogChannelUnitOptions { get; private set; }
        /// <summary>
        /// Built from AllDefaultLogChannelUnitOptions. Calling a Build method again assigns a new
        /// collection rather than updating the old one, so references already held elsewhere keep
        /// the previous contents.
        /// </summary>
        public static IDictionary<string, DefaultLogChannelUnitOption> DefaultLogChannelUnitOptionsByKey { get; private set; }
        public static IDictionary<DefaultLogChannelUnitOptionType, DefaultLogChannelUnitOption> DefaultLogChannelUnitOptionsByType { get; private set; }

        // properties
        public string Key { get; private set; }
        public DefaultLogChannelUnitOptionType Type { get; private set; }

        /// <summary>
        /// The list must be built first, then the dictionaries. The dictionary builder enumerates
        /// the list, which stays null until BuildAllDefaultLogChannelUnitOptions has run.
        /// </summary>
        static DefaultLogChannelUnitOption()
        {
            // make the dictionaries of settings
            BuildAllDefaultLogChannelUnitOptions();
            BuildDefaultLogChannelUnitOptionDictionaries();
        }

        public static void BuildDefaultLogChannelUnitOptionDictionaries()
        {
            // create the dictionaries
            DefaultLogChannelUnitOptionsByKey = new Dictionary<string, DefaultLogChannelUnitOption>();
            DefaultLogChannelUnitOptionsByType = new Dictionary<DefaultLogChannelUnitOptionType, DefaultLogChannelUnitOption>();

            // for each element in the list (and based on the strategy above...
            foreach (var unitOption in AllDefaultLogChannelUnitOptions)
            {
                // add some stuff to the dictionaries
                DefaultLogChannelUnitOptionsByKey.Add(unitOption.Key, unitOption);
                // Add is used rather than the indexer, so a second option with the same key or the
                // same type throws ArgumentException instead of silently replacing the first.
                DefaultLogChannelUnitOptionsByType.Add(unitOption.Type, unitOption);
            }
        }

        public static void BuildAllDefaultLogChannelUnitOptions()
        {
            AllDefaultLogChannelUnitOptions = new List<DefaultLogChannelUnitOption>
                                                 {
                                                     new DefaultLogChannelUnitOption
                                                     {
                                                         // The key text and the enum member differ here:
                                                         // looking up "PreferredUnits" by key returns the
                                                         // option whose Type is ApplicationUnits.
                                                         Key = PreferredUnits, 
                                                         Type = DefaultLogChannelUnitOptionType.ApplicationUnits
                                                     },
                                                     new DefaultLogChannelUnitOption
                                                         {
                                                             Key = SiteProgrammingUnits,
                                                             Type = DefaultLogChannelUnitOptionType.SiteProgrammingUnits
                                                         }
                                                 };
        }
    }
}
