using System.Resources;
using Obbera.Model;

namespace Obbera.Page
{
    /// <summary>
    /// Keeps the list of attached loggers and connects or disconnects one of them.
    /// </summary>
    public interface IConnectedLoggersService
    {
        VMConnectedLoggers Model { get; set; }

        ResourceManager ResManager { get; set; }

        IModelLoggerBase ModelLogger { get; set; }

        void Refresh();

        void Connection(VMInfoLogger vm);
    }
}
