using DrasaRex.Client.Service.Library;
using System.IO;
using VmfDataServiceV287Reference;
using Xunit;

namespace DrasaRex.Client.Service.Tests
{
    [Collection("StandIns")]
    public class VmfJobTests
    {
        private readonly StandIns s;

        public VmfJobTests(StandIns standIns)
        {
            s = standIns;
            s.ResetDatabase();
        }

        [Fact]
        public void MachineIdComesFromVmf()
        {
            using (ConnectTools c = s.Connect())
            {
                Assert.Equal(s.MachineId, c.VmfGetMachineId());
            }
        }
    }
}
