/*
 * Wraps the four XInput user slots so callers can ask, per slot, whether a pad is connected, which
 * battery type it reports and how charged it is. Each query calls into XInput anew and nothing is
 * cached, so every result reflects the pad at that moment. The slot is chosen by the method suffix
 * 1 to 4, and each suffix always reads the same Controller object.
 */
using SlimDX.XInput;

namespace BrareNex
{
    internal class WeldatraControllerManager
    {
        /// <summary>
        /// One Controller per XInput user index; the index is bound once here and the object is
        /// reused for every poll.
        /// </summary>
        Controller controller1 = new Controller(UserIndex.One);
        Controller controller2 = new Controller(UserIndex.Two);
        Controller controller3 = new Controller(UserIndex.Three);
        Controller controller4 = new Controller(UserIndex.Four);

        BatteryDeviceType battery1;
        BatteryDeviceType battery2;
        BatteryDeviceType battery3;
        BatteryDeviceType battery4;

        public WeldatraControllerManager()
        {

        }

        public BatteryLevel GetBatteryLevel1()
        {
            // The level is read for the gamepad's own battery device type, not a headset's.
            BatteryInformation batteryInfo = controller1.GetBatteryInformation(BatteryDeviceType.Gamepad);
            return batteryInfo.Level;
        }

        public BatteryType GetBatteryType1()
        {
            // Passes the stored device type field rather than a literal; callers use the returned
            // Type to tell wired pads from battery-powered ones.
            BatteryInformation batteryInfo = controller1.GetBatteryInformation(battery1);
            return batteryInfo.Type;
        }

        public bool IsConnected1()
        {
            // Read from XInput on each call, so a pad unplugged between calls reads false on the
            // next one.
            return controller1.IsConnected;
        }

        public BatteryLevel GetBatteryLevel2()
        {
            BatteryInformation batteryInfo = controller2.GetBatteryInformation(BatteryDeviceType.Gamepad);
            return batteryInfo.Level;
        }

        public BatteryType GetBatteryType2()
        {
            BatteryInformation batteryInfo = controller2.GetBatteryInformation(battery2);
            return batteryInfo.Type;
        }

        public bool IsConnected2()
        {
            return controller2.IsConnected;
        }

        public BatteryLevel GetBatteryLevel3()
        {
            BatteryInformation batteryInfo = controller3.GetBatteryInformation(BatteryDeviceType.Gamepad);
            return batteryInfo.Level;
        }

        public BatteryType GetBatteryType3()
        {
            BatteryInformation batteryInfo = controller3.GetBatteryInformation(battery3);
            return batteryInfo.Type;
        }

        public bool IsConnected3()
        {
            return controller3.IsConnected;
        }

        public BatteryLevel GetBatteryLevel4()
        {
            BatteryInformation batteryInfo = controller4.GetBatteryInformation(BatteryDeviceType.Gamepad);
            return batteryInfo.Level;
        }

        public BatteryType GetBatteryType4()
        {
            BatteryInformation batteryInfo = controller4.GetBatteryInformation(battery4);
            return batteryInfo.Type;
        }

        public bool IsConnected4()
        {
            return controller4.IsConnected;
        }
    }
}
