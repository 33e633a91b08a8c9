/*
 * Two-valued mode for an element's state, numbered 0 and 1.
 */
using System;
using System.Xml.Serialization;

namespace SydaTia
{
    public enum ElementStateMode
    {
        Memory = 0,
        Persist = 1
    }
}
