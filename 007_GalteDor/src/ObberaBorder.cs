/*
 * Two Border subclasses, with ObberaBorderPage deriving from ObberaBorder, that add nothing beyond
 * their base.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalteDor
{
    public class ObberaBorder : Border
    {
        public ObberaBorder()
        {
        }
    }

    public class ObberaBorderPage : ObberaBorder
    {
        public ObberaBorderPage()
        {
        }
    }
}
