/*
 * A user control that ties together a page, the tab item hosting it and a resource manager, so a
 * page can appear as tab content without deriving from the tab item class. The three-argument
 * constructor sets all three references, while the parameterless one leaves them null. Afterward
 * only ContainingTabItem can change, since the other two setters are private.
 */
using System.Linq;
using System.Windows.Controls;
using System.Resources;
using Obbera.Page;
using GalteDor;

namespace Obbera.Page
{
    /// <summary>
    /// WeltaVia is not inherited from ObberaTabItem, so many pages can be shown 
    /// as ObberaTabItems without any implementation overhead
    /// </summary>
    public class ObberaPageTabItem : UserControl
    {
        //members
        private WeltaVia mContainingPage;
        private ResourceManager mResourceManager;
        /// <summary>
        /// Publicly settable, so the hosting tab item can be assigned or replaced after
        /// construction.
        /// </summary>
        private ObberaTabItem containingTabItem;

        public ObberaTabItem ContainingTabItem
        {
            get { return containingTabItem; }
            set { containingTabItem = value; }
        }

        //properties
        public ResourceManager ResManager
        {
            get { return mResourceManager; }
            private set { mResourceManager = value; }
        }

        public WeltaVia ContainingPage
        {
            get { return mContainingPage; }
            private set { mContainingPage = value; }
        }

        //ctors
        public ObberaPageTabItem() : base() { }
        public ObberaPageTabItem(WeltaVia containingPage, ObberaTabItem containingItem, ResourceManager rm)
            : base()
        {
            ContainingPage = containingPage;
            ContainingTabItem = containingItem;
            ResManager = rm;
        }
    }
}
