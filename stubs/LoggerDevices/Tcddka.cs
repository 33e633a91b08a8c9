// Stand-in for the vendor library Tcddka (the COM device toolbox, not served by any registry):
// Protocol (a measurement: its rows and its channel descriptions), DescCollection, Desc,
// ProtocolCollection and the toolbox tcddk. Everything is held in memory; the file classes
// (FileClasses.cs) and the simulated devices fill protocols through Descs and AddRow. The toolbox
// is opened on the device attached at a port (AttachedDevices.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using LoggerDevices;

namespace Tcddka
{
    /// <summary>
    /// Receives the progress of Protocol.GetWithProgress.
    /// </summary>
    public interface _IProtocolEvents
    {
        void Progress(short n, short t);
        void Completed();
    }

    /// <summary>
    /// Description of one channel (column) of a protocol.
    /// </summary>
    public class Desc
    {
        public Desc()
        {
            LongName = "";
        }

        public string LongName { get; set; }
        public short UnitId { get; set; }
        public short NumDecimals { get; set; }
        public bool LimitsAreValid { get; set; }
        public double LowerLimit { get; set; }
        public double UpperLimit { get; set; }

        public Desc Clone()
        {
            return (Desc)MemberwiseClone();
        }
    }

    /// <summary>
    /// The COM collection interfaces: each hands out its enumerator as _NewEnum.
    /// </summary>
    public interface IDescCollection
    {
        object _NewEnum { get; }
    }

    public interface IProtocolCollection
    {
        object _NewEnum { get; }
    }

    /// <summary>
    /// The channel descriptions of a protocol or of the toolbox, in column order.
    /// </summary>
    public class DescCollection : IEnumerable, IDescCollection
    {
        private readonly List<Desc> _descs = new List<Desc>();

        public int Count
        {
            get { return _descs.Count; }
        }

        public Desc this[int index]
        {
            get { return _descs[index]; }
        }

        public Desc Add(Desc desc)
        {
            _descs.Add(desc);
            return desc;
        }

        public Desc Add(string longName, short unitId, short numDecimals, bool limitsAreValid, double lowerLimit, double upperLimit)
        {
            return Add(new Desc { LongName = longName, UnitId = unitId, NumDecimals = numDecimals, LimitsAreValid = limitsAreValid, LowerLimit = lowerLimit, UpperLimit = upperLimit });
        }

        public object _NewEnum
        {
            get { return GetEnumerator(); }
        }

        public IEnumerator GetEnumerator()
        {
            return _descs.GetEnumerator();
        }
    }

    /// <summary>
    /// A measurement: header, channel descriptions and rows (date, one value and one non-numeric
    /// flag per channel).
    /// </summary>
    public class Protocol
    {
        private readonly List<DateTime> _dates = new List<DateTime>();
        private readonly List<double[]> _values = new List<double[]>();
        private readonly List<bool[]> _nonNumeric = new List<bool[]>();
        private int _selectFrom = -1;
        private int _selectTo = -1;

        public Protocol()
        {
            Descs = new DescCollection();
            Title = "";
            Ident = "";
            DeliveryAdress = "";
        }

        public string Title { get; set; }
        public string Ident { get; set; }
        public string DeliveryAdress { get; set; }
        public bool IsUtc { get; set; }
        public DescCollection Descs { get; private set; }

        public short NumCols
        {
            get { return (short)Descs.Count; }
        }

        public int NumRows
        {
            get { return _dates.Count; }
        }

        /// <summary>
        /// Appends a row; values and nonNumeric hold one entry per channel.
        /// </summary>
        public void AddRow(DateTime date, double[] values, bool[] nonNumeric)
        {
            if (values.Length != NumCols || nonNumeric.Length != NumCols)
            {
                throw new ArgumentException("a row needs one value and one flag per channel");
            }
            _dates.Add(date);
            _values.Add((double[])values.Clone());
            _nonNumeric.Add((bool[])nonNumeric.Clone());
        }

        public DateTime get_Date(int row)
        {
            return _dates[row];
        }

        public string get_LongName(short col)
        {
            return Descs[col].LongName;
        }

        public short get_UnitId(short col)
        {
            return Descs[col].UnitId;
        }

        public short get_NumDecimals(short col)
        {
            return Descs[col].NumDecimals;
        }

        public bool get_LimitsAreValid(short col)
        {
            return Descs[col].LimitsAreValid;
        }

        public double get_LowerLimit(short col)
        {
            return Descs[col].LowerLimit;
        }

        public double get_UpperLimit(short col)
        {
            return Descs[col].UpperLimit;
        }

        /// <summary>
        /// All values row by row: row r, channel c is at r * NumCols + c.
        /// </summary>
        public double[] ValArray()
        {
            List<double> all = new List<double>();
            foreach (double[] row in _values)
            {
                all.AddRange(row);
            }
            return all.ToArray();
        }

        public DateTime[] DateArray()
        {
            return _dates.ToArray();
        }

        /// <summary>
        /// The non-numeric flags in the order of ValArray.
        /// </summary>
        public bool[] IsNonNumericArray()
        {
            List<bool> all = new List<bool>();
            foreach (bool[] row in _nonNumeric)
            {
                all.AddRange(row);
            }
            return all.ToArray();
        }

        /// <summary>
        /// Marks the rows from..to (both inclusive) for Copy; false for a range outside the rows.
        /// </summary>
        public bool Select(int from, int to)
        {
            if (from < 0 || from > to || to >= NumRows)
            {
                return false;
            }
            _selectFrom = from;
            _selectTo = to;
            return true;
        }

        /// <summary>
        /// A new protocol with the header, the channels and the selected rows (all rows when none
        /// were selected).
        /// </summary>
        public object Copy()
        {
            if (_selectFrom < 0)
            {
                return CopyRows(0, NumRows - 1);
            }
            return CopyRows(_selectFrom, _selectTo);
        }

        internal Protocol CopyRows(int from, int to)
        {
            Protocol copy = new Protocol { Title = Title, Ident = Ident, DeliveryAdress = DeliveryAdress, IsUtc = IsUtc };
            foreach (Desc desc in Descs)
            {
                copy.Descs.Add(desc.Clone());
            }
            for (int row = from; row <= to; row++)
            {
                copy.AddRow(_dates[row], _values[row], _nonNumeric[row]);
            }
            return copy;
        }

        /// <summary>
        /// Reads the protocol out of the device. The stand-in's rows are already in memory.
        /// </summary>
        public bool Get()
        {
            return true;
        }

        /// <summary>
        /// Starts reading the protocol out and returns at once, as the device server does: the
        /// transfer runs on a thread of its own, which reports the rows read to events (in blocks)
        /// and then Completed. The device answers after a short delay, as over a serial line; the
        /// events arrive on the caller's thread where it has one that takes posts (the UI thread),
        /// as a device server's events do.
        /// </summary>
        public bool GetWithProgress(_IProtocolEvents events)
        {
            short total = (short)Math.Min(NumRows, short.MaxValue);
            SynchronizationContext caller = SynchronizationContext.Current;
            Thread transfer = new Thread(() =>
            {
                Thread.Sleep(200);
                if (events != null)
                {
                    SendOrPostCallback report = state =>
                    {
                        for (int done = 100; done < total; done += 100)
                        {
                            events.Progress((short)done, total);
                        }
                        events.Progress(total, total);
                        events.Completed();
                    };
                    if (caller != null)
                        caller.Post(report, null);
                    else
                        report(null);
                }
            });
            transfer.IsBackground = true;
            transfer.Start();
            return Get();
        }
    }

    /// <summary>
    /// The protocols of a device or a file.
    /// </summary>
    public class ProtocolCollection : IEnumerable, IProtocolCollection
    {
        private readonly List<Protocol> _protocols = new List<Protocol>();

        public int Count
        {
            get { return _protocols.Count; }
        }

        public Protocol this[int index]
        {
            get { return _protocols[index]; }
        }

        public void Add(Protocol protocol)
        {
            _protocols.Add(protocol);
        }

        public void Clear()
        {
            _protocols.Clear();
        }

        /// <summary>
        /// An IEnumerator over the protocols (the COM enumerator property).
        /// </summary>
        public object _NewEnum
        {
            get { return GetEnumerator(); }
        }

        public IEnumerator GetEnumerator()
        {
            return ((IEnumerable)_protocols).GetEnumerator();
        }
    }

    /// <summary>
    /// The device toolbox: the protocols of the connected device and its current readings, one
    /// per channel of Descs.
    /// </summary>
    public interface Itcddk
    {
        string Ident { get; }
        ProtocolCollection Protocols { get; }
        short NumCols { get; }
        bool Exit();
        string get_LongName(short nCol);
        short get_UnitId(short nCol);
        short get_NumDecimals(short nCol);
        bool get_IsNonNumeric(short nCol);
        double get_Val(short nCol);
        IList<string> LongName { get; }
        IList<short> UnitId { get; }
        IList<short> NumDecimals { get; }
        IList<bool> IsNonNumeric { get; }
        IList<double> Val { get; }
    }

    public interface tcddk : Itcddk
    {
    }

    public class tcddkClass : tcddk
    {
        private double[] _values = new double[0];
        private bool[] _nonNumeric = new bool[0];
        private SimulatedDevice _device;

        public tcddkClass()
        {
            Ident = "";
            Descs = new DescCollection();
        }

        public string Ident { get; set; }

        /// <summary>
        /// A new collection on each call with the protocols in the device's memory now (none
        /// before Open and after Exit).
        /// </summary>
        public ProtocolCollection Protocols
        {
            get
            {
                ProtocolCollection protocols = new ProtocolCollection();
                if (_device != null)
                {
                    _device.Readings.ForEach(protocols.Add);
                }
                return protocols;
            }
        }

        public DescCollection Descs { get; private set; }

        /// <summary>
        /// Opens the toolbox on the device attached at the port (usbSerial "" on a COM port): its
        /// ident, its memory of protocols and its channels with their current readings. Throws a
        /// COMException when no device answers there.
        /// </summary>
        public void Open(int port, string usbSerial)
        {
            SimulatedDevice device = AttachedDevices.Find<SimulatedDevice>(port, usbSerial);
            Ident = device.Ident;
            _device = device;
            Descs = new DescCollection();
            double[] values = new double[device.Channels.Count];
            bool[] nonNumeric = new bool[device.Channels.Count];
            for (int col = 0; col < device.Channels.Count; col++)
            {
                Descs.Add(device.Channels[col].Clone());
                values[col] = col < device.CurrentValues.Count ? device.CurrentValues[col] : double.NaN;
                nonNumeric[col] = double.IsNaN(values[col]);
            }
            SetValues(values, nonNumeric);
        }

        public short NumCols
        {
            get { return (short)Descs.Count; }
        }

        /// <summary>
        /// Sets the current readings, one value and one flag per channel.
        /// </summary>
        public void SetValues(double[] values, bool[] nonNumeric)
        {
            if (values.Length != NumCols || nonNumeric.Length != NumCols)
            {
                throw new ArgumentException("one value and one flag per channel");
            }
            _values = (double[])values.Clone();
            _nonNumeric = (bool[])nonNumeric.Clone();
        }

        /// <summary>
        /// Lets the device go: the toolbox holds no protocols and no readings afterwards.
        /// </summary>
        public bool Exit()
        {
            _device = null;
            _values = new double[NumCols];
            _nonNumeric = new bool[NumCols];
            return true;
        }

        public string get_LongName(short nCol)
        {
            return Descs[nCol].LongName;
        }

        public short get_UnitId(short nCol)
        {
            return Descs[nCol].UnitId;
        }

        public short get_NumDecimals(short nCol)
        {
            return Descs[nCol].NumDecimals;
        }

        public bool get_IsNonNumeric(short nCol)
        {
            return _nonNumeric[nCol];
        }

        public double get_Val(short nCol)
        {
            return _values[nCol];
        }

        public IList<string> LongName
        {
            get { return Column(d => d.LongName); }
        }

        public IList<short> UnitId
        {
            get { return Column(d => d.UnitId); }
        }

        public IList<short> NumDecimals
        {
            get { return Column(d => d.NumDecimals); }
        }

        public IList<bool> IsNonNumeric
        {
            get { return Array.AsReadOnly(_nonNumeric); }
        }

        public IList<double> Val
        {
            get { return Array.AsReadOnly(_values); }
        }

        private IList<T> Column<T>(Func<Desc, T> select)
        {
            List<T> column = new List<T>();
            foreach (Desc desc in Descs)
            {
                column.Add(select(desc));
            }
            return column;
        }
    }
}
