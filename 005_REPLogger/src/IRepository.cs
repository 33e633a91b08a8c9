using System;
using System.Collections.Generic;
using SydaTia;

namespace REP_Logger
{
    /// <summary>
    /// A generic repository interface that defines the basic methods for storing and retrieving logger template data whose main
    /// functionality is to process these data.
    /// </summary>
    public interface IRepository
    {
        /// <summary>
        /// Sets the name of the file holding the templates.
        /// </summary>
        /// <value>The name of the template file.</value>
        string FileName
        {
            // The setter is the only interface member that takes a file name; every other call
            // reads or writes the file set here, so it must be set before any of them.
            set;
        }

        /// <summary>
        /// Stores the settings data.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="name">The name.</param>
        bool StoreSettingsData(LoggerTemplateBase settings, string name, string deviceType);

        /// <summary>
        /// Removes the settings data.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns></returns>
        bool RemoveSettingsData(Type type, string name, string deviceType);

        /// <summary>
        /// Reads the settings data.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        LoggerTemplateBase ReadSettingsData(Type type, string name, string deviceType);

        /// <summary>
        /// Gets the template names.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        List<string> GetTemplateNames(Type type, string deviceType);
    }
}
