using System;
using System.IO;
using System.Xml.Serialization;
using SydaTia;

namespace REP_Logger
{
    /// <summary>
    /// This class is used to read and write the programm configuration data.
    /// </summary>
    public class ProgrammConfigRepository : IProgrammConfigRepository
    {
        private log4net.ILog Logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgrammConfigRepository"/> class.
        /// </summary>
        public ProgrammConfigRepository()
        {
            Logger = log4net.LogManager.GetLogger(GetType().FullName);
        }

        /// <summary>
        /// Reads the configuration data from the file.
        /// </summary>
        /// <returns></returns>
        public ProgrammConfig ReadConfigurationData(string fileName)
        {
            // Returned unchanged with default values if the file is missing or unreadable, so a
            // read failure is only logged, never thrown.
            ProgrammConfig configData = new ProgrammConfig();
            XmlSerializer deSerializerConfig = new XmlSerializer(typeof(ProgrammConfig));

            try
            {
                // The reader is closed only on success; after a deserialize error it stays open
                // until collected.
                TextReader reader = new StreamReader(fileName);
                configData = (ProgrammConfig)deSerializerConfig.Deserialize(reader);
                reader.Close();
            }
            catch(Exception ex)
            {
                Logger.Warn("Error reading the programm configuration data.\n" + ex.Message);
            }

            return configData;
        }

        /// <summary>
        /// Writes the configuration data in the file.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public bool WriteConfigurationData(string fileName, ProgrammConfig data)
        {
            try
            {
                XmlSerializer serializerConfig = new XmlSerializer(typeof(ProgrammConfig));
                // FileMode.Create truncates an existing file before the new data is written.
                Stream writer = new FileStream( fileName, System.IO.FileMode.Create,
                                                System.IO.FileAccess.Write, System.IO.FileShare.None);
                TextWriter streamwriter = new StreamWriter(writer);
                serializerConfig.Serialize(streamwriter, data);
                // Closing the StreamWriter flushes the buffered XML into the file stream; closing
                // writer first could lose data.
                streamwriter.Close();
                writer.Close();

                return true;
            }
            catch (Exception ex)
            {
                Logger.Warn("Error writing the programm configuration data.\n" + ex.Message);
                // Write errors are logged as warnings and reported only through the false result.
                return false;
            }
        }
    }
}
