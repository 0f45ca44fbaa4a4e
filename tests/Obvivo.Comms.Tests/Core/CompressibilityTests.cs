using Obvivo.Comms.Core;
using Obvivo.Comms.Core.DataFabric;
using Obvivo.Comms.Core.Drivers.PelmelioII;
using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Core
{
    public class CompressibilityTests
    {
        /// <summary>
        /// Core computes no compressibility: READ_POINT_COMPRESS sends the gas and the point (group 86) and reads back the
        /// device's conversion number C and compressibility degree K. The stand-in answers with the ideal-gas limit
        /// (K = 1, C = p/pb * Tb/T, pb = 1.01325 bar, Tb = 273.15 K): 4 barg at 20 °C gives 5.01325/1.01325 * 273.15/293.15 = 4.6101.
        /// </summary>
        [Fact]
        public void PointCompressibility_IdealGasLimit()
        {
            using var device = new StandIn();
            var driver = device.Driver();
            var gas = new KompresibilitaJednobodova();
            gas.kompresibilita.norma = Enums.PREPOCETPODLENORMY.PREPOCETSGERG;
            gas.kompresibilita.TempMin = 20;
            gas.kompresibilita.PresMin = 4;
            gas.kompresibilita.C1H4 = 100;
            var result = (KompresibilitaJednobodova)driver.ExecuteOperation(COMMAND.READ_POINT_COMPRESS, SUB_COMMAND.NONE, new object[] { gas }).dataObject;
            Assert.Equal(0, (int)result.error);
            Assert.Equal(1.0, result.stupenkompres, 6);
            Assert.Equal(4.6101, result.prepoc_cislo, 4);
        }
    }
}
