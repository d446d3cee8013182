using System.Collections;
using Xunit;

namespace Windy.Tests
{
    public class GlobalLoginVOTests
    {
        [Fact]
        public void BarcodeListsAppendsEachAssignedListAsOneItemAndIsClearedThroughTheGetter()
        {
            Assert.Empty(GlobalLoginVO.BarcodeLists);
            var first = new ArrayList { "1", "2" };
            var second = new ArrayList { "3" };

            GlobalLoginVO.BarcodeLists = first;
            GlobalLoginVO.BarcodeLists = second;

            Assert.Equal(new object[] { first, second }, GlobalLoginVO.BarcodeLists.ToArray());
            GlobalLoginVO.BarcodeLists.Clear();
            Assert.Empty(GlobalLoginVO.BarcodeLists);
        }
    }
}
