/*
 * A named, serializable node that owns a list of protocol collections, starting empty so callers
 * can add to it at once.
 */
using System;
using System.Collections.Generic;

namespace Obbera.Model
{
    #region class DescCollectionNode

    [Serializable]
    public class DescCollectionNode
    {
        public string Name;
        public List<ProtocolCollectionNode> Protocols;

        public DescCollectionNode(string name)
        {
            Name = name;
            Protocols = new List<ProtocolCollectionNode>();
        }
    }

    #endregion class DescCollectionNode
}
