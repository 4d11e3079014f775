using EnOceanTools.Data;
using Xunit;

namespace EnOceanTools.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void DocumentHoldsGateway()
        {
            var d = new GatewayDocument();
            Assert.NotNull(d.Content);
            var port = new System.IO.Ports.SerialPort("/dev/null");
            Assert.NotNull(port);
        }
    }
}
