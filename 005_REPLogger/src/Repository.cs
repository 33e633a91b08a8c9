using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using SydaTia;
using System.IO;

namespace REP_Logger
{
    /// <summary>
    /// XmlSerializer builds the list elements only for types named here, so a new template subclass
    /// stored in DataListPattern must be added as another XmlInclude or serializing fails.
    /// </summary>
    [XmlRoot("DataPattern"),
    XmlInclude(typeof(LoggerTemplate174)),
    XmlInclude(typeof(LoggerTemplate175_176)),
    XmlInclude(typeof(LoggerTemplate175_177)),
    XmlInclude(typeof(LoggerTemplate174_2010)),
    XmlInclude(typeof(LoggerTemplate580))]
    public class Pattern
    {
        /// <summary>
        /// Each list item is written as a repeated DataListPattern element directly under the root,
        /// with no wrapping list element.
        /// </summary>
        [XmlElement("DataListPattern")]
        public List<LoggerTemplateBase> _listPattern;
        /// <summary>
        /// Written to the file with the list; the constructor sets 1 and deserializing overwrites
        /// it with the stored value.
        /// </summary>
        public int _patternVersion;

        public Pattern()
        {
            _patternVersion = 1;
            _listPattern = new List<LoggerTemplateBase>();
        }
    }
    /// <summary>
    /// A generic repository that gets and sets values in the file with the help of serializing process.
    /// The values here are logger templates for the 174/175 products.
    /// </summary>
    public class Repository : IRepository
    {
        private string _fileName;
        /// <summary>
        /// In-memory copy of the whole file; every save rewrites the file from this object, so it
        /// must be loaded before storing or existing templates on disk are lost.
        /// </summary>
        private Pattern _templates;
        private log4net.ILog _logger;

        /// <summary>
        /// Gets or sets the name of the file holding the templates.
        /// </summary>
        /// <value>The name of the template file.</value>
        public string FileName
        {
            private get { return _fileName; }
            set { _fileName = value; }
        }

        public Pattern Templates
        {
            get { return _templates; }
            set { _templates = value; }
        }

        public Repository()
        {
            _templates = new Pattern();
            _logger = log4net.LogManager.GetLogger(GetType().FullName);
        }

        /// <summary>
        /// Stores the settings data.
        /// </summary>
        /// <param name="settings">The settings.</param>
        /// <param name="name">The name.</param>
        /// <param name="deviceType">Type of the device.</param>
        public bool StoreSettingsData(LoggerTemplateBase settings, string name, string deviceType)
        {
            // Drops any template with the same type, name and device type first, so a save
            // replaces it instead of adding a duplicate.
            RemoveTemplateFromList(settings.GetType(), name, deviceType);
            Templates._listPattern.Add(settings);

            // Rewrites the whole file from the in-memory list.
            return SerializeSettingsData("StoreSettingsDataToXml");
        }

        /// <summary>
        /// Removes the settings data.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <param name="deviceType">Type of the device.</param>
        public bool RemoveSettingsData(Type type, string name, string deviceType)
        {
            bool success = false;

            // The file is rewritten only when a template was actually removed; otherwise false
            // comes back and the file is left alone.
            if (RemoveTemplateFromList(type, name, deviceType))
            {
                success = SerializeSettingsData("RemoveSettingsData");
            }

            return success;
        }

        /// <summary>
        /// Gets the template names.
        /// </summary>
        /// <param name="type">The type.</param>
        public List<string> GetTemplateNames(Type type, string deviceType)
        {
            List<string> templateNames = new List<string>();
            XmlReader reader = null;
            XmlReaderSettings settings = new XmlReaderSettings();

            // Fragment conformance lets the reader open the file without requiring a
            // document-level XML declaration.
            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            try
            {
                // A missing file is created empty, so the list keeps its current contents and the
                // returned list may be empty.
                if (System.IO.File.Exists(this.FileName))
                {
                    XmlSerializer serializerTemplates = new XmlSerializer(_templates.GetType());
                    reader = XmlReader.Create(this.FileName, settings);

                    // A file whose root is not DataPattern is not read and the in-memory templates
                    // stay as they are.
                    if (serializerTemplates.CanDeserialize(reader))
                    {
                        this.Templates = (Pattern)serializerTemplates.Deserialize(reader);
                    }
                }
                else
                {
                    Stream writer = new FileStream(  this.FileName, System.IO.FileMode.Create,
                                                  System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error in getting the tempalte names.\n" + ex.Message);
                // The new exception keeps only the message; the original type and stack trace are
                // dropped.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            foreach (LoggerTemplateBase _template in this.Templates._listPattern)
            {
                // Type must match exactly; a subclass of the given type does not match.
                if (_template.GetType() == type && deviceType == _template.DeviceType)
                {
                    templateNames.Add(_template.Name);
                }
            }

            return templateNames;
        }

        /// <summary>
        /// Serializes the settings data.
        /// </summary>
        /// <returns></returns>
        private bool SerializeSettingsData(string log)
        {
            bool success = false;
            Stream writer = null;

			try
			{
                XmlSerializer serializerTemplates = new XmlSerializer(_templates.GetType());
                // FileMode.Create truncates the existing file before writing, so a failure part
                // way leaves it incomplete.
                writer = new FileStream(    this.FileName, System.IO.FileMode.Create,
				    	                    System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
				serializerTemplates.Serialize(writer, this.Templates);

			    success = true;
			}
			catch (Exception ex)
			{
				_logger.Error(log + "error, writing the programm configuration data.\n" + ex.Message);
				throw new Exception(ex.Message);
			}
			finally
			{
			    if (writer != null)
			    {
			        writer.Close();
			    }
			}

            return success;
        }

        /// <summary>
        /// Removes the template from list.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <param name="deviceType">Type of the device.</param>
        /// <returns></returns>
        private bool RemoveTemplateFromList(Type type, string name, string deviceType)
        {
            bool success = false;
            LoggerTemplateBase _templateFound = null;

            foreach (LoggerTemplateBase _template in this.Templates._listPattern)
            {
                // Only the first match is removed; with duplicates, later ones remain.
                if (_template.GetType() == type && name == _template.Name && deviceType == _template.DeviceType)
                {
                    _templateFound = _template;
                    break;
                }
            }

            if (_templateFound != null)
            {
                this.Templates._listPattern.Remove(_templateFound);
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Reads the settings data.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="name">The name.</param>
        /// <param name="deviceType">Type of the device.</param>
        public LoggerTemplateBase ReadSettingsData(Type type, string name, string deviceType)
        {
            // Returned when no template matches, so callers get an empty base instance, never
            // null.
            LoggerTemplateBase foundTemplate = new LoggerTemplateBase();
            XmlReader reader = null;
            XmlReaderSettings settings = new XmlReaderSettings();

            settings.ConformanceLevel = ConformanceLevel.Fragment;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            try
            {
                XmlSerializer serializerTemplates = new XmlSerializer(_templates.GetType());
                // Unlike GetTemplateNames, a missing file is not created here; the reader throws
                // and the error is rethrown.
                reader = XmlReader.Create(this.FileName, settings);

                if (serializerTemplates.CanDeserialize(reader))
                {
                    this.Templates = (Pattern) serializerTemplates.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                _logger.Error("Error in read the programm template data.\n" + ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            foreach (LoggerTemplateBase template in this.Templates._listPattern)
            {
                if (template.GetType() == type && name == template.Name && deviceType == template.DeviceType)
                {
                    foundTemplate = template;
                    break;
                }
            }

            return foundTemplate;
        }
    }

    /// <summary>
    /// A concrete repository that gets and sets values in the file with the help of serializing process.
    /// The values here are logger templates for the 174 product.
    /// </summary>
    public class Repository174: Repository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Repository174"/> class.
        /// </summary>
        public Repository174()
        {
        }
    }

    /// <summary>
    /// A concrete repository that gets and sets values in the file with the help of serializing process.
    /// The values here are logger templates for the 175 product.
    /// </summary>
    public class Repository175_177: Repository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Repository175_177"/> class.
        /// </summary>
        public Repository175_177()
        {
        }
    }
}
