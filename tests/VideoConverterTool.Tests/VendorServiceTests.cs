using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Common.Models;
using Common.Utils;
using Xunit;

namespace VideoConverterTool.Tests
{
    public class VendorServiceTests
    {
        [Fact]
        public void RegistrationIsRefused()
        {
            // The service answers False, so both registration calls give false. 0x2a9 is 681, the
            // Compressor value.
            Assert.False(WebApi.CheckReg(1, (int)EnmErrorLogSoftType.Compressor));
            Assert.False(WebApi.DoReg("ANY-CODE", "doreg", 1, 0x2a9));
        }

        [Fact]
        public void ReportsLeaveNoConnectionBusy()
        {
            for (int i = 0; i < 3; i++)
            {
                WebApi.PostInfoLog("VendorServiceTests");
                WebApi.PostErrorLog("VendorServiceTests", "error");
            }
            // If the six reports kept their connections busy, GetPrice would wait. The 20-second
            // bound turns that wait into a failure instead of a hang.
            Assert.True(Task.Run(() => WebApi.GetPrice()).Wait(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void PriceSentenceIsDecodedFromGb2312()
        {
            // This needs the price service reachable. The digits are whatever price it was started
            // with.
            Assert.Matches(@"^注册码最新优惠价：\d+元！$", WebApi.GetPrice());
        }

        [Fact]
        public void RegistrationCheckTakesTheMachineCodeAndKeepsTheRegisterLink()
        {
            using (var form = FrmMainTests.NewForm())
            {
                form.Show();
                // The check is refused, so IsReg stays false and the register link stays visible.
                form.ChangeToReged();
                Assert.False(string.IsNullOrEmpty(MachineInfo.MachineCode));
                Assert.Equal(MachineCodeHelper.GetMachineCode(), MachineInfo.MachineCode);
                Assert.False(MachineInfo.IsReg);
                Assert.True(FrmMainTests.Field<LinkLabel>(form, "lbUnreg").Visible);
                Assert.DoesNotContain("已注册", form.Text);
            }
        }
    }
}
