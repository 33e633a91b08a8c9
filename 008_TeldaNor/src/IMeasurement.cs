/*
 * Describes a measurement as a grid of measurands addressed by row and channel index, with
 * per-channel metadata plus start, end and serial information.
 */
using System;

namespace TeldaNor
{
    public interface IMeasurement
    {
        DateTime StartTime {get; set;}
        DateTime EndTime { get; set; }
        String SerialNumber { get; set; }

        int NumberOfChannels { get; }
        int NumberOfRows { get; }
        
        IMeasurand GetMeasurand(int row, int channelID);
        IChannel GetChannel(int channelID);
        void InitChannels();

        String Name { get; }
        String DeliveryAdress { get; }
    }
}
