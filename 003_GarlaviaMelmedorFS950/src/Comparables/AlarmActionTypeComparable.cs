/*
 * Wraps one AlarmActionType so it can be listed with a readable name and sorted, compared or
 * hashed as an object. Order, equality and hash all come from the enum value alone; the text has
 * no part in them. The typed CompareTo holds the ordering logic; the untyped CompareTo, Equals and
 * the static Compare call into it, and the operators call Compare or Equals, so all of them agree.
 * The name is looked up from the resources on each read.
 */
using System;
using Garlavia.Melmedor.Infrastructure.Properties;
using Modbus.Garlavia.FS950.Enumerations;

namespace Garlavia.Melmedor.FS950.Comparables
{
    public class AlarmActionTypeComparable : IComparable, IComparable<AlarmActionTypeComparable>
    {
        public AlarmActionTypeComparable(AlarmActionType alarmActionType)
        {
            AlarmActionType = alarmActionType;
        }

        /// <summary>
        /// Has a private setter and is set only in the constructor, so the comparison key and hash
        /// stay fixed for the object's lifetime.
        /// </summary>
        public AlarmActionType AlarmActionType { get; private set; }

        public string DisplayName
        {
            get
            {
                // Sixteen action types have their own resource text: the sampler trigger, the two
                // secondary intervals, the alarm log, two internal digital outputs, two internal
                // relays, and four digital outputs and four relays on the IO9000.
                switch (AlarmActionType)
                {

                    case AlarmActionType.TriggerSampler:
                        return Resources.FS950_Views_ProgramAlarmsView_TriggerSampler;

                    case AlarmActionType.SecondaryLogInterval:
                        return Resources.FS950_Views_ProgramAlarmsView_SecLogIntv;

                    case AlarmActionType.SecondaryCallInterval:
                        return Resources.FS950_Views_ProgramAlarmsView_SecCallIntv;

                    case AlarmActionType.LogAlarm:
                        return Resources.FS950_Views_ProgramAlarmsView_LoginAlarmLog;

                    case AlarmActionType.ActivateInternalDigitalOutput1:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateInternalDigitalOutput1;

                    case AlarmActionType.ActivateInternalDigitalOutput2:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateInternalDigitalOutput2;

                    case AlarmActionType.ActivateInternalRelay1:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateInternalRelay1;

                    case AlarmActionType.ActivateInternalRelay2:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateInternalRelay2;

                    case AlarmActionType.ActivateIO9000DigitalOutput1:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput1;

                    case AlarmActionType.ActivateIO9000DigitalOutput2:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput2;

                    case AlarmActionType.ActivateIO9000DigitalOutput3:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput3;

                    case AlarmActionType.ActivateIO9000DigitalOutput4:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000DigitalOutput4;

                    case AlarmActionType.ActivateIO9000Relay1:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000Relay1;

                    case AlarmActionType.ActivateIO9000Relay2:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000Relay2;

                    case AlarmActionType.ActivateIO9000Relay3:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000Relay3;

                    case AlarmActionType.ActivateIO9000Relay4:
                        return Resources.FS950_Views_ProgramAlarmsView_ActivateIO9000Relay4;

                    // Any action type not listed above falls through to here and gets no text.
                    default:
                        return "" ;

                }
            }
        }

        /// <summary>
        /// Non-generic path: null counts as smaller than this instance, and an object of any other
        /// type throws ArgumentException instead of being ordered.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                return 1;
            }
            var other = obj as AlarmActionTypeComparable;
            if (other == null)
            {
                throw new ArgumentException("A AlarmActionTypeComparable object is required for comparison.", "obj");
            }
            return CompareTo(other);
        }

        public int CompareTo(AlarmActionTypeComparable other)
        {
            if (other == null)
            {
                return 1;
            }

            // Orders by the enum's underlying number, so items sort by enum value and not by their
            // display text.
            if (AlarmActionType > other.AlarmActionType)
            {
                return 1;
            }
            if (AlarmActionType < other.AlarmActionType)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Null-safe static comparison: the same reference or two nulls give 0, a null first
        /// argument gives -1, and a null second argument gives 1 through CompareTo.
        /// </summary>
        public static int Compare(AlarmActionTypeComparable first, AlarmActionTypeComparable second)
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

        /// <summary>
        /// Unlike CompareTo(object), a null or a different type returns false here instead of
        /// throwing.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as AlarmActionTypeComparable;
            if (other == null)
            {
                return false;
            }
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Equal instances share the enum value, so its cast gives them equal hashes, as Equals
        /// requires.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)AlarmActionType;
        }

        /// <summary>
        /// Checking the left side for null first keeps null == null true and avoids calling Equals
        /// on a null reference.
        /// </summary>
        public static bool operator ==(AlarmActionTypeComparable first, AlarmActionTypeComparable second)
        {
            if (ReferenceEquals(first, null))
            {
                return ReferenceEquals(second, null);
            }
            return first.Equals(second);
        }

        public static bool operator !=(AlarmActionTypeComparable first, AlarmActionTypeComparable second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Goes through the static Compare so a null operand on either side is ordered without an
        /// exception.
        /// </summary>
        public static bool operator <(AlarmActionTypeComparable first, AlarmActionTypeComparable second)
        {
            return Compare(first, second) < 0;
        }

        public static bool operator >(AlarmActionTypeComparable first, AlarmActionTypeComparable second)
        {
            return Compare(first, second) > 0;
        }
    }
}
