using System.Linq;
using System.Runtime.InteropServices;
using SCRIBBLELib;
using Xunit;

public class InterfaceTests
{
    [Fact]
    public void EveryDispIdFrom92To388IsTakenOnce()
    {
        var ids = typeof(_DImageViewer).GetMethods().Select(m => m.GetCustomAttributes(typeof(DispIdAttribute), false).Cast<DispIdAttribute>().Single().Value).OrderBy(i => i);
        Assert.Equal(Enumerable.Range(92, 297), ids);
    }
}
