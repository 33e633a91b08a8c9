// Stand-in for the vendor file libraries (COM, not served by any registry): tcvi2fileClass, a .vi2
// file of protocols (namespace TeldaNor.IRD), and tc17cfile / tc17cfileClass, which convert a
// memory-card (SD) file into a protocol (namespace TeldaNor.PM). Both write and read Tcddka
// protocols in a plain text format of their own (ProtocolFile), so a file saved here loads again.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Tcddka;

namespace LoggerDevices
{
    /// <summary>
    /// The plain text format: a header line, then per protocol one "protocol" line, one "desc"
    /// line per channel and one "row" line per row; fields are tab-separated, texts escaped.
    /// </summary>
    public static class ProtocolFile
    {
        private const string Header = "tcprotocols 1";

        public static void Write(string fileName, IEnumerable<Protocol> protocols)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.WriteLine(Header);
                foreach (Protocol protocol in protocols)
                {
                    writer.WriteLine(string.Join("\t", "protocol", Escape(protocol.Title), Escape(protocol.Ident), Escape(protocol.DeliveryAdress), protocol.IsUtc.ToString(inv)));
                    foreach (Desc desc in protocol.Descs)
                    {
                        writer.WriteLine(string.Join("\t", "desc", Escape(desc.LongName), desc.UnitId.ToString(inv), desc.NumDecimals.ToString(inv),
                            desc.LimitsAreValid.ToString(inv), desc.LowerLimit.ToString("R", inv), desc.UpperLimit.ToString("R", inv)));
                    }
                    DateTime[] dates = protocol.DateArray();
                    double[] values = protocol.ValArray();
                    bool[] nonNumeric = protocol.IsNonNumericArray();
                    for (int row = 0; row < dates.Length; row++)
                    {
                        List<string> fields = new List<string> { "row", dates[row].Ticks.ToString(inv) };
                        for (int col = 0; col < protocol.NumCols; col++)
                        {
                            fields.Add(values[row * protocol.NumCols + col].ToString("R", inv));
                            fields.Add(nonNumeric[row * protocol.NumCols + col].ToString(inv));
                        }
                        writer.WriteLine(string.Join("\t", fields));
                    }
                }
            }
        }

        /// <summary>
        /// The protocols of the file, or null when the file is not in this format.
        /// </summary>
        public static List<Protocol> Read(string fileName)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            List<Protocol> protocols = new List<Protocol>();
            using (StreamReader reader = new StreamReader(fileName))
            {
                if (reader.ReadLine() != Header)
                {
                    return null;
                }
                Protocol protocol = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] f = line.Split('\t');
                    switch (f[0])
                    {
                        case "protocol":
                            protocol = new Protocol { Title = Unescape(f[1]), Ident = Unescape(f[2]), DeliveryAdress = Unescape(f[3]), IsUtc = bool.Parse(f[4]) };
                            protocols.Add(protocol);
                            break;
                        case "desc":
                            protocol.Descs.Add(Unescape(f[1]), short.Parse(f[2], inv), short.Parse(f[3], inv), bool.Parse(f[4]), double.Parse(f[5], inv), double.Parse(f[6], inv));
                            break;
                        case "row":
                            double[] values = new double[protocol.NumCols];
                            bool[] nonNumeric = new bool[protocol.NumCols];
                            for (int col = 0; col < protocol.NumCols; col++)
                            {
                                values[col] = double.Parse(f[2 + 2 * col], inv);
                                nonNumeric[col] = bool.Parse(f[3 + 2 * col]);
                            }
                            protocol.AddRow(new DateTime(long.Parse(f[1], inv)), values, nonNumeric);
                            break;
                        default:
                            return null;
                    }
                }
            }
            return protocols;
        }

        private static string Escape(string text)
        {
            return Uri.EscapeDataString(text ?? "");
        }

        private static string Unescape(string text)
        {
            return Uri.UnescapeDataString(text);
        }
    }
}

namespace TeldaNor.IRD
{
    /// <summary>
    /// A .vi2 file: the protocols added or loaded, saved to and loaded from disk.
    /// </summary>
    public class tcvi2fileClass
    {
        private readonly ProtocolCollection _protocols = new ProtocolCollection();

        public int Count
        {
            get { return _protocols.Count; }
        }

        /// <summary>
        /// An IEnumerator over the file's protocols.
        /// </summary>
        public object _NewEnum
        {
            get { return _protocols._NewEnum; }
        }

        /// <summary>
        /// Adds a copy of the protocol to the file and returns the copy.
        /// </summary>
        public object Add(Protocol protocol)
        {
            Protocol added = protocol.CopyRows(0, protocol.NumRows - 1);
            _protocols.Add(added);
            return added;
        }

        public void Save(string fileName)
        {
            List<Protocol> protocols = new List<Protocol>();
            foreach (Protocol protocol in _protocols)
            {
                protocols.Add(protocol);
            }
            LoggerDevices.ProtocolFile.Write(fileName, protocols);
        }

        /// <summary>
        /// Replaces the file's protocols with those read; false when the file is no vi2 file.
        /// </summary>
        public bool Load(string fileName)
        {
            List<Protocol> protocols = LoggerDevices.ProtocolFile.Read(fileName);
            if (protocols == null)
            {
                return false;
            }
            _protocols.Clear();
            foreach (Protocol protocol in protocols)
            {
                _protocols.Add(protocol);
            }
            return true;
        }
    }
}

namespace TeldaNor.PM
{
    /// <summary>
    /// Converts a memory-card (SD) file into a protocol.
    /// </summary>
    public interface tc17cfile
    {
        object Convert(string fileName);
    }

    public class tc17cfileClass : tc17cfile
    {
        /// <summary>
        /// The first protocol of the file, or null when the file holds none.
        /// </summary>
        public object Convert(string fileName)
        {
            List<Tcddka.Protocol> protocols = LoggerDevices.ProtocolFile.Read(fileName);
            if (protocols == null || protocols.Count == 0)
            {
                return null;
            }
            return protocols[0];
        }
    }
}
