using BelneLia.Adb.CsLayer;
using Xunit;
using static BelneLia.Adb.DataModel.Tests.Host;

namespace BelneLia.Adb.DataModel.Tests
{
    public class BuildTests
    {
        [Fact]
        public void ApiDesignationCodeTenIsP()
        {
            var result = Convert("44aa6e84-6901-4885-917e-34a4fcc47e59", S(10));

            Assert.Equal("P", result[0].sVal);
        }

        [Fact]
        public void BlockIsFoundThroughItsSimulationSubFlowsheet()
        {
            AdbTop top = NewTop();
            var fs = new AdbFlowsheet(top);
            var b1 = new AdbBlock(top);
            var b2 = new AdbBlock(top);
            fs.AddBlock(b1, "B1");
            AddSubFlowsheet(b1).AddBlock(b2, "B2");

            Assert.Same(b2, fs.SimulationBlockFromPath("B1.B2"));
        }
    }
}
