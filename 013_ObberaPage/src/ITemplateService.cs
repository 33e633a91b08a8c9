/*
 * Storage contract for named settings templates, each scoped to a device type. Storing and
 * deleting report success as a bool.
 */
using System.Collections.Generic;
using SydaTia;

namespace Obbera.Page
{
    public interface ITemplateService
    {
        List<string> ReadTemplateNames(string deviceType);

        LoggerTemplateBase ReadTemplate(string name, string deviceType);

        bool StoreTemplate(LoggerTemplateBase settings, string name, string deviceType);

        bool DeleteTemplate(string name, string deviceType);
    }
}
