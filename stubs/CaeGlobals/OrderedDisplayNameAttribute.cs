// Stand-in for the outside library CaeGlobals: a display name that keeps the properties of one
// category of a PropertyGrid in the order of their index.
using System.ComponentModel;

namespace CaeGlobals
{
    public class OrderedDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        ///     The grid sorts the names of a category. Leading zero-width spaces, which sort before
        ///     any letter and take no room on the screen, put a lower index first: index 0 of 10
        ///     gets ten of them, index 9 gets one.
        /// </summary>
        public OrderedDisplayNameAttribute(int index, int count, string displayName)
            : base(new string('\u200B', count - index) + displayName)
        {
        }
    }
}
