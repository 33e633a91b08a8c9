using System;

namespace Obbera.Page
{
    /// <summary>
    /// Base of the page framework's exceptions.
    /// </summary>
    public class PageException : Exception
    {
        public PageException(string message)
            : base(message)
        {
        }
    }
}
