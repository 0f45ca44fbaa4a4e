using System;
using Obvivo.Comms.Tests.Device;
using Xunit;

namespace Obvivo.Comms.Tests.Jobs
{
    public class ReadJobsTests
    {
        [Fact]
        public void ReadTime_GivesTheDeviceClock()
        {
            using var device = new StandIn();
            var driver = device.Driver();
            var time = driver.Read_Time();
            Assert.InRange((time - DateTime.Now).Duration().TotalSeconds, 0, 5);
        }
    }
}
