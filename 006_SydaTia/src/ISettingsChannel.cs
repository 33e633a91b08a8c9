/*
 * Describes a channel by its name, precision, value Type and Unit, all of which can be set.
 */
using System;

namespace SydaTia
{
    public interface ISettingsChannel
    {
        string Name { get; set; }

        int Precision { get; set; }

        Type Type { get; set; }

        Unit Unit { get; set; }
    }
}
