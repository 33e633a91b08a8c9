using System;
using SydaTia;
using System.Windows.Input;
using System.Resources;

namespace Obbera.Page
{
    /// <summary>
    /// this interface should be implemented by all usercontrols in the importPageView
    /// </summary>
    public interface IObberaPageImport : IView
    {
        #region Guid ID
        /// <summary>
        /// this propertie returns the id for this view
        /// </summary>
        /// <returns>Id of this UserControl</returns>
        Guid ID { get; }
        #endregion

        #region void SetCursor(Cursor cursor)
        /// <summary>
        /// this method sets the cursor of the importPage
        /// </summary>
        /// <param name="cursor">the cursor you want to set</param>
        void SetCursor(Cursor cursor);
        #endregion

        /// <summary>
        /// This is the resource manager the import page provides to callers.
        /// </summary>
        ResourceManager ResManager { get; }
        /// <summary>
        /// Both the file extension and the file name are passed in.
        /// </summary>
        void StartNewImport(string fileExtension, string fileName);
    }
}
