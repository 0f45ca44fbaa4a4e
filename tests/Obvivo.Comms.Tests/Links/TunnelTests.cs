using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Tests.Device;
using Xunit;
using static Obvivo.Comms.Core.DataFabric.PARAM;

namespace Obvivo.Comms.Tests.Links
{
    public class TunnelTests
    {
        [Fact]
        public void AppendTunel_ReadsTheSubDevice_RemoveTunel_TheOuterOneAgain()
        {
            using var device = new StandIn("--sub", "7", "--serial-number", "500");
            var driver = (PelmelioIIDriver)device.Driver();
            // The cast to PelmelioIIDriver is needed because AppendTunel is called on that type.
            // After this call, requests are addressed to the sub-device at Adresa1 7.
            driver.AppendTunel(new ELCOR2DATA { Protokol = Obvivo.Comms.Core.Enums.PROTOCOLS.PELMELIO, Adresa1 = 7 });
            Assert.Equal(501u, driver.Read_Const_Parameters().VyrobniCisloPristroje);
            // Removing the tunnel sends requests back to the outer device.
            driver.RemoveTunel();
            Assert.Equal(500u, driver.Read_Const_Parameters().VyrobniCisloPristroje);
        }
    }
}
