/*
 * Supplies a measurement with fixed metadata and a default grid of 15 rows by 5 channels,
 * adjustable through the Return properties. Each GetMeasurand and GetChannel call returns a
 * freshly created fake, so row and channel data come from the fakes' static counters rather than
 * from stored values.
 */
using System;

namespace TeldaNor
{
    public class FakeMeasurement : IMeasurement
    {
        private int mReturnNumberOfRows;
        public int ReturnNumberOfRows
        {
            get { return mReturnNumberOfRows; }
            set { mReturnNumberOfRows = value; }
        }

        public DateTime StartTime
        {
            get
            {
                // Computed on each read as three hours before the current time, so it moves along
                // with EndTime.
                return DateTime.Now - new TimeSpan(3, 0, 0);
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public DateTime EndTime
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
                throw new NotImplementedException();
            }
        }
        
        public String SerialNumber
        {
            get { return "12345678"; }
            set { throw new NotImplementedException(); }
        }

        private int mReturnNumberOfChannels;
        public int ReturnNumberOfChannels
        {
            get { return mReturnNumberOfChannels; }
            set { mReturnNumberOfChannels = value; }
        }

        public int NumberOfChannels
        {
            // Reads the same field as ReturnNumberOfChannels; changes must go through that
            // property because this setter throws.
            get { return mReturnNumberOfChannels; }
            set { throw new NotImplementedException(); }
        }

        public FakeMeasurement()
        {
            ReturnNumberOfRows = 15;
            ReturnNumberOfChannels = 5;
        }

        public IMeasurand GetMeasurand(int row, int channelID)
        {
            // Only row is range-checked and channelID is ignored. With the defaults and no earlier
            // fake measurands, MeasurementTable reads row by row, so row 0 gets 1 to 5 and row 1
            // gets 6 to 10.
            NValidate.Framework.Demand.That(row, "row").IsLessThan(this.ReturnNumberOfRows);
            return new FakeMeasurand();
        }

        public IChannel GetChannel(int channelID)
        {
            NValidate.Framework.Demand.That(channelID, "channelID").IsLessThan(this.ReturnNumberOfChannels);
            return new FakeChannel();
        }

        public int NumberOfRows
        {
            get { return ReturnNumberOfRows; }
        }

        public String Name
        {
            get { return "fake logger"; }
        }

        /// <summary>
        /// Min, max and mean are constants whatever the channelID, and the calculation method does
        /// nothing.
        /// </summary>
        public double GetMinValue(short channelID)
        {
            return 0.5;
        }

        public double GetMaxValue(short channelID)
        {
            return 200.5;
        }

        public double GetMeanValue(short channelID)
        {
            return 55.5;
        }

        public void CalculateMinMaxMeanValues(short channelID)
        {
            // nothing to do
        }

        public void InitChannels()
        {
            // nothing to do
        }

        public string DeliveryAdress
        {
            get { throw new NotImplementedException(); }
        }
    }
}
