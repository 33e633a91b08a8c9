/*
 * Supplies generated channel data for tests: each construction bumps a static counter, Name and
 * Unit are computed from that shared counter when read, and the setters throw.
 */
using System;

namespace TeldaNor
{
    class FakeChannel : IChannel
    {
        public String Name
        {
            // The counter is static and read at call time, so every instance reports the latest
            // number: after three constructions all of them return channel #3.
            get { return "channel #" + mChannelCount; }
            set { throw new NotImplementedException(); }
        }

        static int mChannelCount;

        public int Precision
        {
            get { return -2; }
            set { throw new NotImplementedException(); }
        }

        public Type Type
        {
            get { return typeof(Double); }
            set { throw new NotImplementedException(); }
        }

        public SydaTia.Unit Unit
        {
            get
            {
                try
                {
                    return SydaTia.Unit.getUnitByOrdinal(mChannelCount % 200);
                }
                catch 
                { 
                    return SydaTia.Unit.DegreeCelsius;
                }
            }
            set { throw new NotImplementedException(); }
        }

        #region constructr
        public FakeChannel()
        {
            mChannelCount++;
        }
        #endregion
    }
}
