/*
 * Provides the plugin base classes that the model loader creates, plus two singletons that persist
 * program data. ModelBase gives every model a logger named after its runtime type and an Init
 * hook. ModelAnalyse adds table output. The abstract ModelIEBase adds file import and export, with
 * static helpers that build a file-dialog filter and pick a model by extension.
 * ProgrammConfigManager reads ComSoftBasicConfig.xml on first access to Data and writes it back on
 * Save, while ProgrammSettingsManager passes settings calls to a repository bound to
 * ComSoftBasicSettings.xml; both create that folder under local application data when first
 * created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using log4net;
using SydaTia;
using SydaTia.Plugin;
using TeldaNor;

namespace Obbera.Model
{
    /// <summary>
    /// Base class for all models
    /// </summary>
    public abstract class ModelBase : IPlugin
    {
        public virtual int Version
        {
            get { return PluginVersion.Model; }
        }

        /// <summary>
        /// The model's class name.
        /// </summary>
        public virtual string Name
        {
            // Returns the short name of the concrete runtime type, without namespace, so each
            // subclass reports its own name unless it overrides this.
            get { return GetType().Name; }
        }
               
        /// <summary>
        /// Base constructor here because of implicit access members of base class
        /// </summary>
        public ModelBase()
        {
            // GetType resolves to the concrete subclass, so each model logs under its own full
            // type name, and Logger is set before any subclass constructor body runs.
            this.Logger = LogManager.GetLogger(GetType().FullName);
        }

        /// <summary>
        /// ModelManager keeps a model only when this returns true; an override can return false to
        /// leave the model out of the loaded set.
        /// </summary>
        public virtual bool Init()
        {
            return true;
        }

        protected ILog Logger;

    }

    /// <summary>
    /// Base class for all Analyse-models
    /// </summary>
    public class ModelAnalyse : ModelBase
    {
        public ModelAnalyse()
        {

        }

        /// <summary>
        /// provide the data of analyse data set as DataTable
        /// </summary>
        public DataTable ProvideTableData()
        {
            // Each call returns a new, empty table named "Values" with no columns or rows.
            return new DataTable("Values");
        }
    }

    /// <summary>
    /// Base class for all Import/Export-models
    /// </summary>
    public abstract class ModelIEBase : ModelBase
    {

        public abstract string FileTypeName { get; }
        public abstract string FileExtension { get; }

        public abstract void ExportTo(string fileName, IMeasurement measurement);
        public abstract IMeasurement ImportFrom(string fileName);
        public virtual void DisposeFileResources(string fileName) { }

        /// <summary>
        /// Build FilterString to use it in a dialog
        /// </summary>
        /// <param name="ieModels">List of Import/Export-models</param>
        public static string BuildFilterString(IList<ModelIEBase> ieModels)
        {
            // Example: models "Text table"/"txt" and "Binary"/"bin" give "Text table
            // (*.txt)|*.txt|Binary (*.bin)|*.bin"; an empty list, or one holding only "fak"
            // models, gives "".
            string FilterString = "";
            foreach (ModelIEBase model in ieModels)
            {
                // Models with extension "fak" are left out of the filter but can still be found by
                // GetModel.
                if (model.FileExtension == "fak")
                {
                    continue;
                }
                // The separator goes only between entries, so the result has no leading or
                // trailing "|".
                if (FilterString != "")
                {
                    FilterString += "|";
                }
                FilterString += model.FileTypeName + " (*." + model.FileExtension + ")|*." + model.FileExtension;
            }
            return FilterString;
        }

        /// <summary>
        /// Get model matching to file extension
        /// </summary>
        /// <param name="ieModels">List of Import/Export</param>
        /// <param name="modelExtension">ModelExtension</param>
        public static ModelIEBase GetModel(IList<ModelIEBase> ieModels, string modelExtension)
        {
            // Returns the first model in list order whose extension equals the argument by exact,
            // case-sensitive comparison, or null when none matches.
            foreach (ModelIEBase model in ieModels)
            {
                if (model.FileExtension == modelExtension)
                {
                    return model;
                }
            }
            return null;
        }

        public ModelIEBase()
        {
            // This runs before the subclass constructor body, so FileTypeName must not depend on
            // state set there; a name containing "(" throws, and ModelManager then logs the error
            // and skips the type.
            if (FileTypeName.Contains("("))
            {
                throw new FormatException("The sign '/' is not allowed for FileTypeName ");
            }

        }
    }

    public class ProgrammConfigManager
    {

        /// <summary>
        /// Private, so Instance is the only way to get an object; the data folder is created if
        /// needed before the file path is fixed.
        /// </summary>
        ProgrammConfigManager()
        {
            _repository = new REP_Logger.ProgrammConfigRepository();
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            path += "\\Obbera\\ComSoftBasic\\";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            _fileName = path + @"ComSoftBasicConfig.xml";
        }

        public static ProgrammConfigManager Instance
        {
            get
            {
                // Created on first access and reused afterwards.
                if (_instance == null)
                  _instance  = new ProgrammConfigManager();
                return _instance; 
            }
        }

        public ProgrammConfig Data
        {
            get
            {
                // The file is read only on first access; later calls return the same cached
                // object, so changes made through it stay in memory until Save.
                if (_data == null)
                    _data = _repository.ReadConfigurationData(_fileName);
                return _data;
            }
        }

        public bool Save()
        {
            // Writes the cached object back to the same file and returns the repository's result;
            // Data should have been read first so something is loaded to write.
            return _repository.WriteConfigurationData(_fileName, _data);
        }

        public static bool IsTryOnly
        {
            get {
                // Only the second space-separated token of the raw command line is compared,
                // case-sensitively: "app.exe tryonly" gives true, "app.exe TryOnly" or "app.exe -x
                // tryonly" gives false.
                string[] arguments = System.Environment.CommandLine.Split(' ');
                if (arguments.Length > 1 && arguments[1] == "tryonly")
                    return true;
                else
                    return false;            
            }        
        }

        private static ProgrammConfigManager _instance;
        private REP_Logger.ProgrammConfigRepository _repository;
        private string _fileName;
        private ProgrammConfig _data;

    }

	internal class ProgrammSettingsManager
	{

		/// <summary>
		/// Like ProgrammConfigManager, private and creates the same ComSoftBasic folder, but binds
		/// the repository to the settings file instead.
		/// </summary>
		ProgrammSettingsManager()
		{
			_irepository = new REP_Logger.Repository();
			string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
			path += "\\Obbera\\ComSoftBasic\\";
			if (!System.IO.Directory.Exists(path))
			{
				System.IO.Directory.CreateDirectory(path);
			}
			_irepository.FileName = path + @"ComSoftBasicSettings.xml";
		}

		public static ProgrammSettingsManager Instance
		{
			get
			{
				if (_instance == null)
					_instance = new ProgrammSettingsManager();
				return _instance;
			}
		}

		/// <summary>
		/// This and the next two methods pass their arguments and result straight through to the
		/// repository.
		/// </summary>
		public LoggerTemplateBase ReadSettingsData(Type type, string name, string deviceType)
		{
			return _irepository.ReadSettingsData(type, name, deviceType);

		}
		
		public bool StoreSettingsData(LoggerTemplateBase settings, string name, string deviceType)
		{
			return _irepository.StoreSettingsData(settings, name, deviceType);

		}

		public bool RemoveSettingsData(Type type, string name, string deviceType)
		{
			return _irepository.RemoveSettingsData(type, name, deviceType);

		}

		private static ProgrammSettingsManager _instance;
		private REP_Logger.IRepository _irepository;

	}
}
