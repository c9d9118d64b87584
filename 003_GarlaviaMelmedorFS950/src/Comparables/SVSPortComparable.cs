/*
 * Wraps an SVS source enum value so it can be sorted, compared for equality and shown by name.
 * Ordering, equality and the hash all rest on the enum's numeric value, so two instances holding
 * the same port are equal and sort together. The static Compare and the < and > operators accept
 * null on either side and place null first. The instance CompareTo methods rank any instance above
 * a null argument.
 */
using System;
using Garlavia.Melmedor.FS950.ExtensionMethods;

using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class SVSPortComparable : IComparable, IComparable<SVSPortComparable>
    {
        public SVSPortComparable(FloDarSvsSourceType svsPort)
        {
            SVSPort = svsPort;
        }

        public FloDarSvsSourceType SVSPort { get; private set; }

        /// <summary>
        /// Only eSvs1 to eSvs4 display their own name. Any other value, eNone included, displays
        /// the name of eNone.
        /// </summary>
        public string DisplayName
        {
            get
            {
                switch (SVSPort)
                {
                    case FloDarSvsSourceType.eSvs1:
                    case FloDarSvsSourceType.eSvs2:
                    case FloDarSvsSourceType.eSvs3:
                    case FloDarSvsSourceType.eSvs4:
                        {
                            return SVSPort.GetName();
                        }
                }
                return FloDarSvsSourceType.eNone.GetName();
            }
        }

        #region IComparable Members
        /// <summary>
        /// Non-generic entry point. A null argument ranks this instance higher, an argument of
        /// another type throws ArgumentException, and a matching argument goes on to the typed
        /// overload.
        /// </summary>
        public int CompareTo(Object obj)
        {
            if (obj == null)
            {
                return 1;
            }

            SVSPortComparable svsPC = obj as SVSPortComparable;

            if (svsPC == null)
            {
                throw new ArgumentException("A SVS Port Comparable object is required for comparison.", "obj");
            }

            return CompareTo(svsPC);
        }
        #endregion
        #region IComparable<T> Members
        /// <summary>
        /// Orders by the enum's numeric value, so a port with a lower value sorts first. Equal
        /// ports return 0.
        /// </summary>
        public int CompareTo(SVSPortComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            if (this.SVSPort > other.SVSPort)
            {
                return 1;
            }

            if (this.SVSPort < other.SVSPort)
            {
                return -1;
            }

            return 0;
        }
        #endregion

        public static int Compare(SVSPortComparable first, SVSPortComparable second)
        {
            // Uses the overloaded ==, so two nulls give 0. A null first argument returns -1.
            if (first == second)
            {
                return 0;
            }

            if (first == null)
            {
                return -1;
            }

            return first.CompareTo(second);
        }

        /// <summary>
        /// Anything that is not an SVSPortComparable, null included, is unequal. The == null test
        /// here goes through the overloaded operator, which calls Equals(null) once and then stops
        /// at ReferenceEquals.
        /// </summary>
        public override bool Equals(object obj)
        {
            var svsPC = obj as SVSPortComparable;
            if (svsPC == null)
            {
                return false;
            }

            return (CompareTo(svsPC) == 0);
        }

        /// <summary>
        /// Equal instances hold the same port value, so using that value as the hash keeps
        /// GetHashCode consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)SVSPort;
        }

        public static bool operator ==(SVSPortComparable first, SVSPortComparable second)
        {
            // ReferenceEquals is used instead of == so this null check does not call the operator
            // again.
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }

            return first.Equals(second);
        }

        public static bool operator !=(SVSPortComparable first, SVSPortComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Through Compare, a null left operand is less than any instance, and two nulls are
        /// neither less nor greater.
        /// </summary>
        public static bool operator <(SVSPortComparable first, SVSPortComparable second)
        {
            return (Compare(first, second) < 0);
        }

        public static bool operator >(SVSPortComparable first, SVSPortComparable second)
        {
            return (Compare(first, second) > 0);
        }
    }
}
