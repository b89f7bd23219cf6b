using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CPSO.Forms;
using CPSO.Properties;
using Xunit;

namespace CPSO.Tests
{
    public class FormsTests
    {
        [Fact]
        public void ResourcesReturnABitmap()
        {
            Assert.IsType<Bitmap>(Resources.ZoomToFit);
        }

        [Fact]
        public void ListViewItemComparerOrdersByTheNamePositions()
        {
            // Mono's ListView sorts only once it has a handle.
            var listView = new ListView();
            listView.CreateControl();
            listView.Items.AddRange(new[] { new ListViewItem("b"), new ListViewItem("c"), new ListViewItem("a") });
            var positions = new Dictionary<string, int> { { "c", 0 }, { "a", 1 }, { "b", 2 } };
            listView.ListViewItemSorter = new ListViewItemComparer(0, positions);
            listView.Sort();

            Assert.Equal(new[] { "c", "a", "b" }, listView.Items.Cast<ListViewItem>().Select(i => i.Text));
        }
    }
}
