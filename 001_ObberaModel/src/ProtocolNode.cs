/*
 * One serializable measured value with its unit string and timestamp.
 */
using System;

namespace Obbera.Model
{
    #region class ProtocolNode

    [Serializable]
    public class ProtocolNode
    {
        public string unit;
        public DateTime date;
        public double val;

        public ProtocolNode(string u, double v)
        {
            unit = u;
            // Stamps the value with the local time at construction; the other constructor keeps a
            // reading's own time.
            date = DateTime.Now;
            val = v;
        }

        public ProtocolNode(string u, double v, DateTime d)
        {
            unit = u;
            date = d;
            val = v;
        }
    }

    #endregion class ProtocolNode
}
