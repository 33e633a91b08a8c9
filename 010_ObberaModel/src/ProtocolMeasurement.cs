/*
 * ProtocolMeasurement adapts a COM Tcddka.Protocol to IMeasurement. Refresh copies values, dates
 * and non-numeric flags into arrays, InitChannels builds one Channel per column, and GetMeasurand
 * reads a single cell from those arrays. Row and channel counts come from the last Refresh, while
 * StartTime, EndTime and the text properties read the protocol directly. Values are stored row by
 * row, so cell (row, channel) sits at row * NumberOfChannels + channel. ObberaDouble wraps each
 * value so that NaN is displayed as a placeholder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using log4net;
using SydaTia;
using TeldaNor;
using Tcddka;

namespace Obbera.Model
{
    /// <summary>
    /// Wraps a measured value so that NaN prints as a placeholder instead of "NaN"; the
    /// conversion back to double (implicit, so callers use it as a number) returns the raw value,
    /// NaN included.
    /// </summary>
    public class ObberaDouble
    {
        private static readonly string _invalidString = "----";

        private double _double;

        public ObberaDouble(double dbl)
        {
            _double = dbl;
        }

        public ObberaDouble(double dbl, string stringValue)
        {
            _double = dbl;
        }

        public override string ToString()
        {
            if (Double.IsNaN(_double))
                return _invalidString;
            return _double.ToString();
        }

        /// <summary>
        /// Dereferences the argument, so converting a null ObberaDouble throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator double(ObberaDouble dbl)
        {
            return dbl._double;
        }
    }

    public class ProtocolMeasurement : IMeasurement, IRefreshable
    {
        private static ILog Logger = log4net.LogManager.GetLogger(typeof(ProtocolMeasurement).FullName);
        private IList<Channel> _mChannels;
        private Tcddka.Protocol _mProtocol;  // Arbeitskopie in Speicher

        /// <summary>
        /// These snapshot fields change only in Refresh; GetMeasurand reads only from them.
        /// </summary>
        private DateTime[] _dateValueArray;
        private Double[] _measurementValueArray;
        private Boolean[] _nonNumericArray;
        private int _numOfChannels;
        private int _numOfRows;

        public Tcddka.Protocol Protocol
        {
            get
            {
                return _mProtocol;
            }
        }

        public DateTime StartTime
        {
            get
            {
                if (_mProtocol.NumRows <= 0)
                    throw new LoggerProtocolException("measurement seems to be empty");

                // Only the Kind is set from IsUtc; the date value itself is not converted.
                return DateTime.SpecifyKind(_mProtocol.get_Date(0), (_mProtocol.IsUtc == true) ? DateTimeKind.Utc : DateTimeKind.Local);
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public String DeliveryAdress
        {
            get
            {
                return _mProtocol.DeliveryAdress;
            }
        }

        public DateTime EndTime
        {
            get
            {
                if (_mProtocol.NumRows <= 0)
                    throw new LoggerProtocolException("measurement seems to be empty");

                // The last row is at index NumRows - 1; with 10 rows that is index 9.
                return DateTime.SpecifyKind(_mProtocol.get_Date(_mProtocol.NumRows - 1), (_mProtocol.IsUtc == true) ? DateTimeKind.Utc : DateTimeKind.Local);
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public String SerialNumber
        {
            get
            {
                return _mProtocol.Ident;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public int NumberOfChannels
        {
            get
            {
                return _numOfChannels;
            }
        }

        public int NumberOfRows
        {
            get
            {
                return _numOfRows;
            }
        }

        /// <summary>
        /// Refresh fills the arrays, but the channel list stays null until InitChannels runs.
        /// GetMeasurand and GetChannel need that list.
        /// </summary>
        public ProtocolMeasurement(Protocol protocol)
        {
            NValidate.Framework.Demand.That(protocol, "protocol").IsNotNull();
            _mProtocol = protocol;
            Refresh();
        }

        public void Refresh()
        {
            _measurementValueArray = _mProtocol.ValArray();
            _dateValueArray = _mProtocol.DateArray();
            _numOfChannels = _mProtocol.NumCols;
            _numOfRows = _mProtocol.NumRows;
            _nonNumericArray = _mProtocol.IsNonNumericArray();
        }

        /// <summary>
        /// Each call builds a fresh list with one channel per column of the protocol.
        /// </summary>
        public void InitChannels()
        {
            _mChannels = new List<Channel>();

            for (short i = 0; i < _mProtocol.NumCols; i++)
            {
                string channelName = _mProtocol.get_LongName(i);

                // An empty long name becomes "no name"; a null name would throw on Equals.
                if (channelName.Equals(""))
                    channelName = "no name";

                Channel channel = new Channel
                (channelName,
                typeof(ObberaDouble),
                Unit.getUnitByOrdinal((int)_mProtocol.get_UnitId(i)),
                _mProtocol.get_LimitsAreValid(i),
                _mProtocol.get_LowerLimit(i),
                _mProtocol.get_UpperLimit(i)
                )
                {
                    // Precision is the negated decimal count, so a channel with 2 decimals gets
                    // -2.
                    Precision = (_mProtocol.get_NumDecimals(i) * -1)
                };

                _mChannels.Add(channel);
            }
        }

        public IMeasurand GetMeasurand(int row, int channelID)
        {
            // With 3 channels, row 2 and channel 1 map to index 2 * 3 + 1 = 7. A flagged cell
            // yields NaN, and any other value is rounded to 2 places with Math.Round's default
            // to-even midpoint rule. Indices are not checked here, so values out of range throw
            // from the arrays.
            var value = _nonNumericArray[row * _numOfChannels + channelID] ? new ObberaDouble(Double.NaN) : new ObberaDouble(Math.Round(_measurementValueArray[row * _numOfChannels + channelID], 2));
            var time = DateTime.SpecifyKind(_dateValueArray[row], (_mProtocol.IsUtc == true) ? DateTimeKind.Utc : DateTimeKind.Local);

            return new TeldaNor.Measurand(
                time,
                value,
                _mChannels[channelID],
                _nonNumericArray[row * _numOfChannels + channelID]
                );
        }

        public IChannel GetChannel(int channelID)
        {
            // The range is checked against the live protocol's column count, with NumCols - 1 as
            // the highest allowed ID.
            NValidate.Framework.Demand.That(channelID, "channelID").IsInRange(0, _mProtocol.NumCols - 1);
            NValidate.Framework.Demand.That(channelID, "channelID").IsLessThanOrEqualTo(Int16.MaxValue);
            return _mChannels[channelID];
        }

        /// <summary>
        /// currently only needed for vi2 as the operation system tends to hold on to the protocol because we need it during log5000 download, not needed if the device context has no lock on the file
        /// </summary>
        public System.Action DeleteProtocolCallback { get; set; }

        public void DeleteProtocol()
        {
            // After this, any member that reads _mProtocol throws. The callback runs only after
            // the protocol has been released.
            if (Marshal.IsComObject(_mProtocol))
                Marshal.ReleaseComObject(_mProtocol);
            _mProtocol = null;

            // invoking callback if set
            if (DeleteProtocolCallback != null)
                DeleteProtocolCallback();
        }

        public ProtocolMeasurement Copy(int from, int to)
        {
            // from equal to to is allowed. With 5 rows, to may be at most 4.
            if (from > to)
                throw new ArgumentOutOfRangeException("from", "from must be less than to");

            if (to >= _mProtocol.NumRows)
                throw new ArgumentOutOfRangeException("to", "to exceeds number of rows");

            if (from < 0)
                throw new ArgumentOutOfRangeException("from", "must not be negative");

            // The copy is made from the selected range. It is cast with as, so a result that is
            // not a Protocol arrives as null and is rejected by the constructor's not-null check.
            // The new measurement has no DeleteProtocolCallback.
            if (this.Protocol.Select(from, to))
            {
                var copy = this.Protocol.Copy() as Tcddka.Protocol;
                var copyProtocolMeasurement = new Model.ProtocolMeasurement(copy);
                copyProtocolMeasurement.InitChannels();
                return copyProtocolMeasurement;
            }
            else
            {
                throw new Exception("Copy of protocol failed");
            }
        }

        public String Name
        {
            get
            {
                return _mProtocol.Title;
            }
        }
    }
}
