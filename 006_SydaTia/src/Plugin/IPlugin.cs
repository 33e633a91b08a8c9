/*
 * A plugin exposes a name and an integer version, and its Init method returns a bool.
 */
using System;

namespace SydaTia.Plugin
{
    public interface IPlugin
    {
        string Name { get; }
        int Version { get; }
        bool Init();
    }
}
