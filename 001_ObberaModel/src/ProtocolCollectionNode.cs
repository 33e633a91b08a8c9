/*
 * A serializable group of ProtocolNode measuring values with a channel count; the constructor
 * starts at zero channels and an empty list.
 */
using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    #region class ProtocolCollectionNode

    [Serializable]
    public class ProtocolCollectionNode
    {
        public int channels;
        public List<ProtocolNode> MeasuringValues;

        public ProtocolCollectionNode()
        {
            channels = 0;
            MeasuringValues = new List<ProtocolNode>();
        }
    }

    #endregion class ProtocolCollectionNode
}
