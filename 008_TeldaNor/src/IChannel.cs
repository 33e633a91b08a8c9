/*
 * Declares the name, precision, data type and unit of a channel.
 */
using System;


namespace TeldaNor
{
    public interface IChannel
    {
        String Name { get; set; }
        int Precision { get; set; }
        Type Type { get; set; }
        SydaTia.Unit Unit { get; set; }
    }
}
