using System;
using System.Collections.Generic;
using System.Linq;
using Obbera.Model;
using SydaTia;


namespace Obbera.Page
{
    /// <summary>
    /// Class for processing settings templates
    /// Here you can store settings and set them as new template.
    /// You can chose a template and delete a settings template
    /// </summary>
    public class TemplateService:ITemplateService
    {
        /// <summary>
        /// the Datamodel interface
        /// </summary>
        private IModelLoggerBase _imodel;

        /// <summary>
        /// Initalisate the TemplateService
        /// </summary>
        /// <param name="model">A instance of a Datamodel class</param>
        public TemplateService(IModelLoggerBase model)
		{
            // The model is kept as given; every method forwards to it, so a null model only fails
            // on the first call.
            _imodel = model;
		}

        /// <summary>
        /// Read the name of avaible templates
        /// </summary>
        /// <param name="deviceType">DeviceType-String of the selected device</param>
        /// <returns>List of tamplate names</returns>
        public List<String> ReadTemplateNames(String deviceType)
		{
            // Template names are kept per device type, so the same name can exist for several
            // device types.
            return _imodel.GetTemplateNames(deviceType);
		}

        /// <summary>
        /// Read the selected settings template
        /// </summary>
        /// <param name="name">Name of the selected template</param>
        /// <param name="deviceType">DeviceType-String of the selected device</param>
        /// <returns>instance of the template class</returns>
        public LoggerTemplateBase ReadTemplate(String name, String deviceType)
		{
            // The result comes straight from the model; whether a missing name returns null is up
            // to the model.
            return  _imodel.ReadSettingsData(name, deviceType);
		}

        /// <summary>
        /// Store a template in the database
        /// </summary>
        /// <param name="template">instance of the template class</param>
        /// <param name="name">Name of the template</param>
        /// <param name="deviceType">DeviceType-String of the selected device</param>
        /// <returns>success</returns>
        public bool StoreTemplate(LoggerTemplateBase template, String name, String deviceType)
        {
            // The return value reports success as the model states it; this class adds no checks
            // on name or template.
            return _imodel.StoreSettingsData(template, name, deviceType);
        }

        /// <summary>
        /// Delete a template from the database
        /// </summary>
        /// <param name="name">Name of the template</param>
        /// <param name="deviceType">DeviceType-String of the selected device</param>
        /// <returns>success</returns>
        public bool DeleteTemplate(String name, String deviceType)
        {
            // Deletion is by name and device type together; the same name under another device
            // type is kept.
            return _imodel.RemoveSettingsData(name, deviceType);
        }
    }
}
