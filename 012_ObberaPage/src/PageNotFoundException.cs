/*
 * A page-not-found error that keeps the requested name and builds its message from it, so "Status"
 * gives "page Status not found".
 */
namespace Obbera.Page
{
    /// <summary>
    /// not found exception for pages
    /// </summary>
    public class PageNotFoundException : PageException
    {
        private string mRequestedPage;
        public string RequestedPage
        {
            get { return mRequestedPage; }
            private set { mRequestedPage = value; }
        }

        public PageNotFoundException(string requested) : base("page " + requested + " not found")
        {
            RequestedPage = requested;
        }
    }
}
