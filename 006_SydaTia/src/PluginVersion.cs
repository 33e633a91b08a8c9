namespace SydaTia.Plugin
{
    /// <summary>
    /// The plug-in interface versions this program is built for.
    /// </summary>
    public static class PluginVersion
    {
        public const int Model = 1;
    }
}
