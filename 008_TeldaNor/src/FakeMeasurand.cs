/*
 * Produces test measurands whose values count up across all instances through a shared static
 * counter, while Time and Channel are generated anew on each read.
 */
using System;
using SydaTia;


namespace TeldaNor
{
    public class FakeMeasurand : IMeasurand
    {
        private static int count;
        private int value;
        private Random random = new Random();

        public FakeMeasurand()
        {
            count++;
            // The value is captured at construction, so the first instance in a process holds 1
            // and the second 2, and later increments leave earlier ones unchanged.
            value = count;
        }

        public DateTime Time
        {
            get { return DateTime.Now;}
            set { throw new NotImplementedException(); }
        }

        public object Value
        {
            get { return value; }
            set { throw new NotImplementedException(); }
        }

        public IChannel Channel
        {
            // Each read constructs a FakeChannel and so advances that class's own counter.
            get { return new FakeChannel(); }
            set { throw new NotImplementedException(); }
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public string NonNumericStringValue
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public bool IsNonNumeric
        {
            get{throw new NotImplementedException();}
            set{throw new NotImplementedException();}
        }
    }
}
