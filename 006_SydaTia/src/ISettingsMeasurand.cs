/*
 * Pairs a timestamp and an untyped value with the channel that describes it.
 */
using System;

namespace SydaTia
{
    public interface ISettingsMeasurand
    {
        DateTime Time { get; set; }

        object Value { get; set; }

        ISettingsChannel Channel { get; set; }
    }
}
