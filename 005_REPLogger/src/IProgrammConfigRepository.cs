using SydaTia;

namespace REP_Logger
{
    /// <summary>
    /// An interface that defines methods to read and write the programm configuration data.
    /// </summary>
    public interface IProgrammConfigRepository
    {
        /// <summary>
        /// Reads the configuration data from the file.
        /// </summary>
        /// <returns></returns>
        ProgrammConfig ReadConfigurationData(string fileName);

        /// <summary>
        /// Writes the configuration data in the file.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        bool WriteConfigurationData(string fileName, ProgrammConfig data);
    }
}
