/*
 * Sorts ListView items into the order set by a map from item text to position: Compare looks up
 * both items' texts and orders them by the numbers found.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CPSO.Forms {
	class ListViewItemComparer : IComparer {
      private int _col;
      public ListViewItemComparer() : this(0, null) {
      }
      private Dictionary<string, int> _namePosition;
      public ListViewItemComparer(int column, Dictionary<string, int> namePosition ) {
         _col = column;
         _namePosition = namePosition;
      }
      public int Compare(object x, object y) {
         // Without a map, every pair compares equal, so no ordering is imposed.
         if (_namePosition == null ) return 0;
         int namePositionX=0;
         int namePositionY=0;
         // Both lookups run, so a text missing from the map counts as 0 whichever side it is on.
         if (_namePosition.TryGetValue(((ListViewItem)x).Text, out namePositionX) &
            _namePosition.TryGetValue(((ListViewItem)y).Text, out namePositionY)) {
            namePositionX = _namePosition[((ListViewItem)x).Text];
            namePositionY = _namePosition[((ListViewItem)y).Text];
         }
         // Lower positions sort first: positions 3 and 1 return 1, putting x after y.
         if (namePositionX > namePositionY )
            return 1;
         if (namePositionX < namePositionY )
            return -1;
         return 0;
      }
   }

}
