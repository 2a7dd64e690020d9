using GarraVia;
using Xunit;

namespace Tests.GarraVia
{
    /// <summary>The dongle check the main window's management and export buttons ask.</summary>
    public class Panel3DTests
    {
        [Fact]
        public void CheckCx3dKeySilent_FindsNoKey()
        {
            Assert.False(Panel_3D.CheckCx3dKeySilent(7));
        }
    }
}
