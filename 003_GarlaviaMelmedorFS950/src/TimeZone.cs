/*
 * Translates between the numeric codes of the TimeZoneType enumeration and standard-time name
 * strings, and adds two string helpers for such names. GetTimeZoneStandardTime and GetTimeZoneID
 * are two hand-written switches that must be kept in step; a name added to one but not the other
 * breaks the round trip. The mapping is not one-to-one, because several enum members share a name,
 * so a code turned into a name and back can come out as a different code.
 * GetTimeZoneStandardTimeShort builds an abbreviation from a name, and RemoveBraces strips
 * parentheses so names that differ only by them compare equal.
 */
namespace Garlavia.Melmedor.FS950
{
    using System;
    using Modbus.Garlavia.FS950.Enumerations;

    /// <summary>
    /// Encapsulates the time zone id's for the FS950.
    /// </summary>
    public static class TimeZone
    {
        /// <summary>
        /// Gets the time zone standard time.
        /// </summary>
        /// <param name="timezoneId">The timezone id.</param>
        /// <returns>time zone standard time string.</returns>
        public static string GetTimeZoneStandardTime(int timezoneId)
        {
            // The int is cast to the enum with no range check; a value matching no case, including
            // any number outside the enum, falls to the default and yields an empty string rather
            // than an exception.
            switch ((TimeZoneType)timezoneId)
            {
                // The cases follow the same order as the cases in GetTimeZoneID, so the two
                // switches can be checked against each other line by line.
                case TimeZoneType.Dateline:
                    return "Dateline Standard Time";
                case TimeZoneType.Samoa:
                    return "Samoa Standard Time";
                case TimeZoneType.Hawaiian:
                    return "Hawaiian Standard Time";
                case TimeZoneType.Alaskan:
                    return "Alaskan Standard Time";
                // US_Pacific and Mexico_Pacific both give "Pacific Standard Time"; GetTimeZoneID
                // maps that name back to US_Pacific only, so Mexico_Pacific does not survive a
                // round trip.
                case TimeZoneType.US_Pacific:
                    return "Pacific Standard Time";
                case TimeZoneType.Mexico_Pacific:
                    return "Pacific Standard Time";
                case TimeZoneType.US_Mountain:
                    return "US Mountain Standard Time";
                // US_Mountain_No_DST and Mexico_Mountain share "Mountain Standard Time", which
                // GetTimeZoneID turns into Mexico_Mountain, whereas US_Mountain has its own name
                // "US Mountain Standard Time" and maps back to itself.
                case TimeZoneType.US_Mountain_No_DST:
                    return "Mountain Standard Time";
                case TimeZoneType.Mexico_Mountain:
                    return "Mountain Standard Time";
                case TimeZoneType.Central_America:
                    return "Central America Standard Time";
                case TimeZoneType.US_Central:
                    return "Central Standard Time";
                // Central shares its name with US_Central, so Central comes back from
                // GetTimeZoneID as US_Central.
                case TimeZoneType.Central:
                    return "Central Standard Time";
                case TimeZoneType.Canada_Central:
                    return "Canada Central Standard Time";
                case TimeZoneType.SA_Pacific:
                    return "SA Pacific Standard Time";
                // US_Eastern and US_East stay distinct, "Eastern Standard Time" versus "US Eastern
                // Standard Time", and each maps back to itself.
                case TimeZoneType.US_Eastern:
                    return "Eastern Standard Time";
                case TimeZoneType.US_East:
                    return "US Eastern Standard Time";
                case TimeZoneType.Venezuela:
                    return "Venezuela Standard Time";
                case TimeZoneType.Atlantic:
                    return "Atlantic Standard Time";
                case TimeZoneType.SA_Western:
                    return "SA Western Standard Time";
                // MX_SA_Western reuses the SA_Western name and therefore reads back as SA_Western.
                case TimeZoneType.MX_SA_Western:
                    return "SA Western Standard Time";
                case TimeZoneType.Pacific_SA:
                    return "Pacific SA Standard Time";
                case TimeZoneType.Newfoundland:
                    return "Newfoundland Standard Time";
                // From here on several names do not echo the member name: Argentina_Uruguay gives
                // "E. South America Standard Time", West_Asia gives "Ekaterinburg Standard Time"
                // and Japan gives "Tokyo Standard Time"; GetTimeZoneID uses the same pairs in
                // reverse.
                case TimeZoneType.Argentina_Uruguay:
                    return "E. South America Standard Time";
                case TimeZoneType.SA_Eastern:
                    return "SA Eastern Standard Time";
                case TimeZoneType.Greenland:
                    return "Greenland Standard Time";
                case TimeZoneType.Montevideo:
                    return "Montevideo Standard Time";
                case TimeZoneType.Mid_Atlantic:
                    return "Mid-Atlantic Standard Time";
                case TimeZoneType.Azores:
                    return "Azores Standard Time";
                case TimeZoneType.Cape_Verde:
                    return "Cape Verde Standard Time";
                case TimeZoneType.GMT:
                    return "GMT Standard Time";
                case TimeZoneType.W_Europe:
                    return "W. Europe Standard Time";
                case TimeZoneType.Central_Europe:
                    return "Central Europe Standard Time";
                case TimeZoneType.Romance:
                    return "Romance Standard Time";
                case TimeZoneType.Europe_Central:
                    return "Central European Standard Time";
                case TimeZoneType.West_Central:
                    return "W. Central Africa Standard Time";
                case TimeZoneType.Jordan:
                    return "Jordan Standard Time";
                case TimeZoneType.GTB:
                    return "GTB Standard Time";
                case TimeZoneType.Middle_East:
                    return "Middle East Standard Time";
                case TimeZoneType.Egypt:
                    return "Egypt Standard Time";
                case TimeZoneType.South_Africa:
                    return "South Africa Standard Time";
                case TimeZoneType.FLE:
                    return "FLE Standard Time";
                case TimeZoneType.Israel:
                    return "Israel Standard Time";
                // Kaliningrad_RTZ1 and, further down, Russian_RTZ2 drop their suffix; only the
                // text before it appears in the name.
                case TimeZoneType.Kaliningrad_RTZ1:
                    return "Kaliningrad Standard Time";
                case TimeZoneType.Namibia:
                    return "Namibia Standard Time";
                case TimeZoneType.Arabic:
                    return "Arabic Standard Time";
                case TimeZoneType.Arab:
                    return "Arab Standard Time";
                case TimeZoneType.Russian_RTZ2:
                    return "Russian Standard Time";
                case TimeZoneType.East_Africa:
                    return "E. Africa Standard Time";
                case TimeZoneType.Georgian:
                    return "Georgian Standard Time";
                case TimeZoneType.Iran:
                    return "Iran Standard Time";
                case TimeZoneType.Arabian:
                    return "Arabian Standard Time";
                case TimeZoneType.Azerbaijan:
                    return "Azerbaijan Standard Time";
                case TimeZoneType.Caucasus:
                    return "Caucasus Standard Time";
                // Armenian reuses the Caucasus name and reads back as Caucasus.
                case TimeZoneType.Armenian:
                    return "Caucasus Standard Time";
                case TimeZoneType.Afghanistan:
                    return "Afghanistan Standard Time";
                case TimeZoneType.West_Asia:
                    return "Ekaterinburg Standard Time";
                case TimeZoneType.Pakistan:
                    return "Pakistan Standard Time";
                case TimeZoneType.India:
                    return "India Standard Time";
                case TimeZoneType.Sri_Lanka:
                    return "Sri Lanka Standard Time";
                case TimeZoneType.Nepal:
                    return "Nepal Standard Time";
                case TimeZoneType.North_Central_Asia:
                    return "N. Central Asia Standard Time";
                case TimeZoneType.Central_Asia:
                    return "Central Asia Standard Time";
                case TimeZoneType.Myanmar:
                    return "Myanmar Standard Time";
                case TimeZoneType.South_East_Asia:
                    return "SE Asia Standard Time";
                // N_Central_Asia gives "North Asia Standard Time" while North_Central_Asia gives
                // "N. Central Asia Standard Time"; the two are easy to swap, and GetTimeZoneID
                // keeps exactly these pairings.
                case TimeZoneType.N_Central_Asia:
                    return "North Asia Standard Time";
                case TimeZoneType.China:
                    return "China Standard Time";
                case TimeZoneType.North_East_Asia:
                    return "North Asia East Standard Time";
                case TimeZoneType.Singapore:
                    return "Singapore Standard Time";
                case TimeZoneType.W_Australia:
                    return "W. Australia Standard Time";
                case TimeZoneType.Taipei:
                    return "Taipei Standard Time";
                case TimeZoneType.Japan:
                    return "Tokyo Standard Time";
                case TimeZoneType.Korea:
                    return "Korea Standard Time";
                case TimeZoneType.Yakutsk:
                    return "Yakutsk Standard Time";
                case TimeZoneType.Cen_Australia:
                    return "Cen. Australia Standard Time";
                case TimeZoneType.AUS_Central:
                    return "AUS Central Standard Time";
                case TimeZoneType.E_Australia:
                    return "E. Australia Standard Time";
                case TimeZoneType.AUS_East:
                    return "AUS Eastern Standard Time";
                case TimeZoneType.West_Pacific:
                    return "West Pacific Standard Time";
                case TimeZoneType.Tasmania:
                    return "Tasmania Standard Time";
                case TimeZoneType.Vladivostok:
                    return "Vladivostok Standard Time";
                case TimeZoneType.Central_Pacific:
                    return "Central Pacific Standard Time";
                case TimeZoneType.New_Zealand:
                    return "New Zealand Standard Time";
                case TimeZoneType.Fiji:
                    return "Fiji Standard Time";
                // Enum members without a case here and out-of-range numbers both land here; the
                // empty result is not a valid input for GetTimeZoneID, which would turn it into
                // Mexico_Mountain.
                default:
                    //For those time zones which don't have Id defined
                    return string.Empty;
            }
        }


        /// <summary>
        /// Gets the time zone id.
        /// </summary>
        /// <param name="timezoneTime">The timezonetime.</param>
        /// <returns>time zone id.</returns>
        public static TimeZoneType GetTimeZoneID(string timezoneTime)
        {
            // Matching is an exact, case-sensitive comparison; a name with other casing, extra
            // spaces or surrounding parentheses matches no case. A null argument is allowed by a
            // C# string switch and simply reaches the default.
            switch (timezoneTime)
            {

                case "Dateline Standard Time": 
                    return TimeZoneType.Dateline; 
                case "Samoa Standard Time":
                    return TimeZoneType.Samoa;
                case "Hawaiian Standard Time":
                    return TimeZoneType.Hawaiian;
                case "Alaskan Standard Time":
                    return TimeZoneType.Alaskan;
                // The reverse of a shared name picks a single member: this name returns
                // US_Pacific, and Mexico_Pacific is never produced by this method.
                case "Pacific Standard Time":
                    return TimeZoneType.US_Pacific;
                case "US Mountain Standard Time":
                    return TimeZoneType.US_Mountain;
                // Returns Mexico_Mountain rather than US_Mountain_No_DST; the default branch
                // returns the same value, so a Mexico_Mountain result alone does not show that the
                // name was recognised.
                case "Mountain Standard Time":
                    return TimeZoneType.Mexico_Mountain;
                case "Central America Standard Time":
                    return TimeZoneType.Central_America;

                // Returns US_Central; the Central member is never produced by this method.
                case "Central Standard Time":
                    {
                        return TimeZoneType.US_Central;
                    }
                case "Canada Central Standard Time":
                    return TimeZoneType.Canada_Central;

                case "SA Pacific Standard Time":
                    return TimeZoneType.SA_Pacific;

                case "Eastern Standard Time":
                    return TimeZoneType.US_Eastern;

                case "US Eastern Standard Time":
                    return TimeZoneType.US_East;
                case "Venezuela Standard Time":
                    return TimeZoneType.Venezuela;
                case "Atlantic Standard Time":
                    return TimeZoneType.Atlantic;
                // Returns SA_Western; MX_SA_Western, which shares this name, is never produced by
                // this method.
                case "SA Western Standard Time":
                    {
                        return TimeZoneType.SA_Western;
                    }
                case "Pacific SA Standard Time":
                    return TimeZoneType.Pacific_SA;
                case "Newfoundland Standard Time":
                    return TimeZoneType.Newfoundland;
                case "E. South America Standard Time":
                    return TimeZoneType.Argentina_Uruguay;
                case "SA Eastern Standard Time":
                    return TimeZoneType.SA_Eastern;
                case "Greenland Standard Time":
                    return TimeZoneType.Greenland;
                case "Montevideo Standard Time":
                    return TimeZoneType.Montevideo;
                case "Mid-Atlantic Standard Time":
                    return TimeZoneType.Mid_Atlantic;
                case "Azores Standard Time":
                    return TimeZoneType.Azores;
                case "Cape Verde Standard Time":
                    return TimeZoneType.Cape_Verde;
                case "GMT Standard Time":
                    return TimeZoneType.GMT;
                case "W. Europe Standard Time":
                    return TimeZoneType.W_Europe;
                case "Central Europe Standard Time":
                    return TimeZoneType.Central_Europe;
                case "Romance Standard Time":
                    return TimeZoneType.Romance;
                case "Central European Standard Time":
                    return TimeZoneType.Europe_Central;
                case "W. Central Africa Standard Time":
                    return TimeZoneType.West_Central;
                case "Jordan Standard Time":
                    return TimeZoneType.Jordan;
                case "GTB Standard Time":
                    return TimeZoneType.GTB;
                case "Middle East Standard Time":
                    return TimeZoneType.Middle_East;
                case "Egypt Standard Time":
                    return TimeZoneType.Egypt;
                case "South Africa Standard Time":
                    return TimeZoneType.South_Africa;
                case "FLE Standard Time":
                    return TimeZoneType.FLE;
                case "Israel Standard Time":
                    return TimeZoneType.Israel;
                case "Kaliningrad Standard Time":
                    return TimeZoneType.Kaliningrad_RTZ1;
                case "Namibia Standard Time":
                    return TimeZoneType.Namibia;
                case "Arabic Standard Time":
                    return TimeZoneType.Arabic;
                case "Arab Standard Time":
                    return TimeZoneType.Arab;
                case "Russian Standard Time":
                    return TimeZoneType.Russian_RTZ2;
                case "E. Africa Standard Time":
                    return TimeZoneType.East_Africa;
                case "Georgian Standard Time":
                    return TimeZoneType.Georgian;
                case "Iran Standard Time":
                    return TimeZoneType.Iran;
                case "Arabian Standard Time":
                    return TimeZoneType.Arabian;
                case "Azerbaijan Standard Time":
                    return TimeZoneType.Azerbaijan;
                // Returns Caucasus; Armenian, which shares this name, is never produced by this
                // method.
                case "Caucasus Standard Time":
                    return TimeZoneType.Caucasus;
                case "Afghanistan Standard Time":
                    return TimeZoneType.Afghanistan;
                case "Ekaterinburg Standard Time":
                    return TimeZoneType.West_Asia;
                case "Pakistan Standard Time":
                    return TimeZoneType.Pakistan;
                case "India Standard Time":
                    return TimeZoneType.India;
                case "Sri Lanka Standard Time":
                    return TimeZoneType.Sri_Lanka;
                case "Nepal Standard Time":
                    return TimeZoneType.Nepal;
                case "N. Central Asia Standard Time":
                    return TimeZoneType.North_Central_Asia;
                case "Central Asia Standard Time":
                    return TimeZoneType.Central_Asia;
                case "Myanmar Standard Time":
                    return TimeZoneType.Myanmar;
                case "SE Asia Standard Time":
                    return TimeZoneType.South_East_Asia;
                case "North Asia Standard Time":
                    return TimeZoneType.N_Central_Asia;
                case "China Standard Time":
                    return TimeZoneType.China;
                case "North Asia East Standard Time":
                    return TimeZoneType.North_East_Asia;
                case "Singapore Standard Time":
                    return TimeZoneType.Singapore;
                case "W. Australia Standard Time":
                    return TimeZoneType.W_Australia;
                case "Taipei Standard Time":
                    return TimeZoneType.Taipei;
                case "Tokyo Standard Time":
                    return TimeZoneType.Japan;
                case "Korea Standard Time":
                    return TimeZoneType.Korea;
                case "Yakutsk Standard Time":
                    return TimeZoneType.Yakutsk;
                case "Cen. Australia Standard Time":
                    return TimeZoneType.Cen_Australia;
                case "AUS Central Standard Time":
                    return TimeZoneType.AUS_Central;
                case "E. Australia Standard Time":
                    return TimeZoneType.E_Australia;
                case "AUS Eastern Standard Time":
                    return TimeZoneType.AUS_East;
                case "West Pacific Standard Time":
                    return TimeZoneType.West_Pacific;
                case "Tasmania Standard Time":
                    return TimeZoneType.Tasmania;
                case "Vladivostok Standard Time":
                    return TimeZoneType.Vladivostok;
                case "Central Pacific Standard Time":
                    return TimeZoneType.Central_Pacific;
                case "New Zealand Standard Time":
                    return TimeZoneType.New_Zealand;
                case "Fiji Standard Time":
                    return TimeZoneType.Fiji;

                // Unknown, empty and null names all fall back to Mexico_Mountain instead of
                // failing; for example "UTC" matches no case and returns Mexico_Mountain.
                default:
                    //For those time zones which don't have Id defined
                    return TimeZoneType.Mexico_Mountain;
            }
        }

        /// <summary>
        /// Gets the time zone standard time short.
        /// </summary>
        /// <param name="standardTime">The standard time.</param>
        /// <returns>time zone standard time short.</returns>
        public static string GetTimeZoneStandardTimeShort(string standardTime)
        {
            // Null or empty input returns early, before Split, which cannot be called on a null
            // reference.
            if (string.IsNullOrEmpty(standardTime))
            {
                return string.Empty;
            }

            // The abbreviation is built by string concatenation, one piece per word.
            string tmpTimeZoneStandardTimeShort = string.Empty;
            // Splits on single spaces only; two adjacent spaces, or a leading or trailing space,
            // produce an empty piece, and x[0] on that piece throws IndexOutOfRangeException.
            Array timeZoneName = standardTime.Split(' ');
            foreach (string x in timeZoneName)
            {
                // A word not starting with '(' contributes just its first character, so "Pacific
                // Standard Time" becomes "PST".
                if (x[0] != '(')
                {
                    tmpTimeZoneStandardTimeShort += x[0];
                }
                else
                {
                    // A word starting with '(' is kept whole, so "Eastern Standard Time (Mexico)"
                    // becomes "EST(Mexico)"; in a bracketed group of several words only the first
                    // word is kept whole, so "(Pacific Standard Time)" becomes "(PacificST".
                    tmpTimeZoneStandardTimeShort += x;
                }
            }

            return tmpTimeZoneStandardTimeShort;
        }

        /// <summary>
        /// Removes the braces from the given string(For ex : "(Standard Time)"-->"Standard Time") 
        /// It will be useful because only when GMT-8:00 timezone is(Pacific Standard Time)
        /// For other timezones it will be Standard Time only use this method to compare time zone strings..
        /// </summary>
        /// <param name="timezoneName">Name of the timezone.</param>
        /// <returns></returns>
        public static string RemoveBraces(this string timezoneName)
        {
            // Being an extension method, it can be called on a null reference; null and empty both
            // return an empty string.
            if (!string.IsNullOrEmpty(timezoneName))
            {
                // The Contains checks only skip a Replace that would change nothing.
                if (timezoneName.Contains("("))
                {
                    // Each parenthesis is turned into a space instead of being deleted, so words
                    // on either side of it stay apart.
                    timezoneName = timezoneName.Replace('(', ' ');
                }
                if (timezoneName.Contains(")"))
                {
                    timezoneName = timezoneName.Replace(')', ' ');
                }
                // Trim removes only leading and trailing spaces: "(Pacific Standard Time)" becomes
                // "Pacific Standard Time", while "Time (Mexico)" becomes "Time  Mexico" with two
                // spaces inside.
                return timezoneName.Trim();
            }
            return string.Empty;
        }


    }
}
