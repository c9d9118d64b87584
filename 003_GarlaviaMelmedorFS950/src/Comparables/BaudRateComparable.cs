/*
 * Wraps an integer baud rate so it can be shown as text and sorted, compared or hashed as an
 * object. The typed CompareTo orders by the number, and the untyped CompareTo, Equals, Compare and
 * the operators all route into it, so they agree with each other. The text is formatted on each
 * read with the UI culture from CultureManager.
 */
using System;
using Infralution.Localization.Wpf;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class BaudRateComparable : IComparable, IComparable<BaudRateComparable>
    {
        public BaudRateComparable(int baudRate)
        {
            BaudRate = baudRate;
        }

        public int BaudRate { get; private set; }

        public string DisplayName
        {
            get
            {
                // Formats the number with the culture that CultureManager supplies at the moment
                // of the read, so the text follows a change of that culture.
                return BaudRate.ToString(CultureManager.UICulture);
            }
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var other = obj as BaudRateComparable;
            if (other == null)
            {
                throw new ArgumentException("A BaudRateComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }

        public int CompareTo(BaudRateComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Plain numeric order; for example 9600 against 19200 returns -1, so 9600 sorts first
            // and the < operator is true.
            if (BaudRate > other.BaudRate)
            {
                return 1;
            }
            if (BaudRate < other.BaudRate)
            {
                return -1;
            }

            return 0;
        }

        public static int Compare(BaudRateComparable first, BaudRateComparable second)
        {
            if (ReferenceEquals(first, second))
            {
                return 0;
            }
            if (ReferenceEquals(first, null))
            {
                return -1;
            }
            return first.CompareTo(second);
        }

        public override bool Equals(object obj)
        {
            var other = obj as BaudRateComparable;
            if (other == null)
            {
                return false;
            }
            return CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            // The rate itself serves as the hash, so two instances holding 9600 hash alike,
            // matching Equals.
            return BaudRate;
        }

        public static bool operator ==(BaudRateComparable first, BaudRateComparable second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }
            return first.Equals(second);
        }

        public static bool operator !=(BaudRateComparable first, BaudRateComparable second)
        {
            return !(first == second);
        }

        public static bool operator <(BaudRateComparable first, BaudRateComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(BaudRateComparable first, BaudRateComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
