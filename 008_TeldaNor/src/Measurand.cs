/*
 * Holds one recorded value with its time and channel, all settable, plus a non-numeric flag fixed
 * at construction.
 */
using System;

namespace TeldaNor
{
    public class Measurand : IMeasurand
    {
        private DateTime mTime;
        public DateTime Time
        {
            get { return mTime; }
            set { mTime = value; }
        }

        private object mValue;
        public object Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        private IChannel mChannel;
        public IChannel Channel
        {
            get { return mChannel; }
            set { mChannel = value; }
        }

        public Measurand(DateTime time, object value, IChannel channel, bool isNonNumeric)
        {
            this.Channel = channel;
            Time = time;
            Value = value;
            IsNonNumeric = isNonNumeric;
        }

        public override string ToString()
        {
            // A null Value makes this throw NullReferenceException.
            return Value.ToString();
        }

        // for non numeric messages eg INIT
        public string NonNumericStringValue { get; private set; }
        /// <summary>
        /// Both have private setters, so outside code can read them but only the class itself
        /// assigns them.
        /// </summary>
        public bool IsNonNumeric { get; private set; }
    }
}
