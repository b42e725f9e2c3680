/*
 * Checks that each numbered accessor of WeldatraControllerManager reports the pad in its own
 * XInput slot. The test plugs pads into the stub's shared static slots, builds four managers, and
 * asserts the connection, battery type and level for each slot. The slots are static, so state set
 * here outlives this test.
 */
using SlimDX.XInput;
using Xunit;

namespace BrareNex.Tests
{
    public class WeldatraControllerManagerTests
    {
        [Fact]
        public void EachSlotReadsItsOwnPadAsTheStatusElementDoes()
        {
            // Slot Three is never set, so it keeps the stub's starting Disconnected state, which
            // the check on controller3 relies on.
            Controller.SetPad(UserIndex.One, BatteryType.NiMH, BatteryLevel.Medium);
            Controller.SetPad(UserIndex.Two, BatteryType.Wired, BatteryLevel.Full);
            Controller.SetPad(UserIndex.Four, BatteryType.Alkaline, BatteryLevel.Low);

            // WeldatraControllerStatus reads slot 1 from its first manager, slot 2 from its second, and so on.
            WeldatraControllerManager controller1 = new WeldatraControllerManager();
            WeldatraControllerManager controller2 = new WeldatraControllerManager();
            WeldatraControllerManager controller3 = new WeldatraControllerManager();
            WeldatraControllerManager controller4 = new WeldatraControllerManager();

            Assert.True(controller1.IsConnected1());
            Assert.Equal(BatteryType.NiMH, controller1.GetBatteryType1());
            Assert.Equal(BatteryLevel.Medium, controller1.GetBatteryLevel1());
            Assert.True(controller2.IsConnected2());
            Assert.Equal(BatteryType.Wired, controller2.GetBatteryType2());
            Assert.False(controller3.IsConnected3());
            Assert.True(controller4.IsConnected4());
            Assert.Equal(BatteryType.Alkaline, controller4.GetBatteryType4());
            Assert.Equal(BatteryLevel.Low, controller4.GetBatteryLevel4());

            // Unplugging after the managers exist requires IsConnected1 to follow the slot's
            // current state, not a value taken at construction.
            Controller.SetPad(UserIndex.One, BatteryType.Disconnected, BatteryLevel.Empty);

            Assert.False(controller1.IsConnected1());
        }
    }
}
