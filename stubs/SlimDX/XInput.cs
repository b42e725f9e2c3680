// Stand-in for SlimDX's XInput (SlimDX.dll), the game pads' API: no pad can be read here, so each of
// the four user slots holds one pad state, shared by every Controller of that slot as the real pads
// are. All slots start Disconnected; SetPad, called by a test or a try, plugs a pad in or takes it out.
namespace SlimDX.XInput
{
    public enum UserIndex
    {
        One = 0,
        Two = 1,
        Three = 2,
        Four = 3
    }

    public enum BatteryDeviceType
    {
        Gamepad = 0,
        Headset = 1
    }

    public enum BatteryType
    {
        Disconnected = 0,
        Wired = 1,
        Alkaline = 2,
        NiMH = 3,
        Unknown = 255
    }

    public enum BatteryLevel
    {
        Empty = 0,
        Low = 1,
        Medium = 2,
        Full = 3
    }

    public struct BatteryInformation
    {
        public BatteryType Type { get; internal set; }

        public BatteryLevel Level { get; internal set; }
    }

    public class Controller
    {
        static readonly BatteryInformation[] pads = new BatteryInformation[4];

        readonly UserIndex userIndex;

        public Controller(UserIndex userIndex)
        {
            this.userIndex = userIndex;
        }

        public bool IsConnected
        {
            get { return pads[(int)userIndex].Type != BatteryType.Disconnected; }
        }

        /// <summary>
        /// Only the pad itself is held, so every device type answers the slot's one state.
        /// </summary>
        public BatteryInformation GetBatteryInformation(BatteryDeviceType batteryDeviceType)
        {
            return pads[(int)userIndex];
        }

        public static void SetPad(UserIndex userIndex, BatteryType type, BatteryLevel level)
        {
            pads[(int)userIndex] = new BatteryInformation { Type = type, Level = level };
        }
    }
}
