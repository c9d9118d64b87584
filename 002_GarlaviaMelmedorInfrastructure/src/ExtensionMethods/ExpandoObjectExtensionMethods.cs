/*
 * Lets an ExpandoObject be read as a dictionary of its member names and values, and checks whether
 * every listed member holds null.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace Garlavia.Melmedor.Infrastructure.ExtensionMethods
{
    public static class ExpandoObjectExtensionMethods
    {
        #region Methods

        public static IDictionary<string, object> AsDictionary(this ExpandoObject expando)
        {
            // ExpandoObject implements IDictionary<string, object>, so this returns the same
            // object through that interface, not a copy.
            return expando;
        }

        public static bool IsNull(this ExpandoObject expando, IList<string> propertyNames)
        {
            foreach (string propName in propertyNames)
            {
                // The indexer throws KeyNotFoundException for a name the expando lacks, so every
                // listed name must exist.
                if (expando.AsDictionary()[propName] != null)
                {
                    return false;
                }
            }

            // An empty name list also yields true.
            return true;
        }

        #endregion
    }
}
