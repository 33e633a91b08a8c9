using System;

using SydaTia;
using System.Resources;

namespace Obbera.Page
{
    /// <summary>
    /// this is the interface for the ObberaTabItemImport usercontrols
    /// </summary>
    public interface IObberaTabItemImport : IView
    {
        #region Guid Id
        /// <summary>
        /// this property returns the id of this import
        /// </summary>
        Guid ID { get; }
        #endregion

        /// <summary>
        /// This is the resource manager the import tab item provides to callers.
        /// </summary>
        ResourceManager ResManager { get; }
    }
}
