/*
 * Contract for import history item views, each identified by a Guid.
 */
using System;

namespace Obbera.Page
{
    public interface IImportHistoryItem : SydaTia.IView
    {
        Guid ID { get; }
    }
}
