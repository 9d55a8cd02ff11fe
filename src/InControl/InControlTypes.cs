/*
 * Declares shared InControl types. Two interfaces cover listening for a BindingSource and reading
 * values from an InputDevice, and enums cover device classes, styles, value ranges, touch layout
 * and logging. A few plain structs hold log messages, native options and version numbers. Every
 * enum sets its first member to zero explicitly, so a default value lands on None, Unknown or that
 * first member. The structs hold only public fields and have no checks or methods.
 */
namespace InControl
{
    /// <summary>
    /// Listen takes listen options and a device and returns a BindingSource; Reset takes no
    /// arguments and returns nothing.
    /// </summary>
    public interface BindingSourceListener
    {
        void Reset();
        BindingSource Listen(BindingListenOptions listenOptions, InputDevice device);
    }

    public enum BindingSourceRejectionType
    {
        None = 0,
        DuplicateBindingOnAction,
        DuplicateBindingOnActionSet
    }

    public enum BindingSourceType
    {
        None = 0,
        DeviceBindingSource,
        KeyBindingSource,
        MouseBindingSource,
        UnknownDeviceBindingSource
    }

    public enum DragAxis
    {
        Both = 0,
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Each implementer gives two reads per device: a float value and a bool state.
    /// </summary>
    public interface InputControlSource
    {
        float GetValue(InputDevice inputDevice);
        bool GetState(InputDevice inputDevice);
    }

    public enum InputDeviceClass
    {
        Unknown = 0,
        Keyboard,
        Mouse,
        Controller,
        Remote,
        FlightStick
    }

    public enum InputDeviceStyle
    {
        Unknown = 0,
        Xbox360,
        XboxOne,
        PlayStation2,
        PlayStation3,
        PlayStation4,
        PlayStationVita,
        PlayStationMove,
        Ouya,
        Steam,
        AppleMFi,
        AmazonFireTV,
        NVIDIAShield,
        NintendoWii,
        NintendoWiiU,
        NintendoSwitch,
        Vive,
        Oculus
    }

    public enum InputRangeType
    {
        None = 0,
        MinusOneToOne,
        OneToMinusOne,
        ZeroToOne,
        ZeroToMinusOne,
        OneToZero,
        MinusOneToZero,
        ZeroToNegativeInfinity,
        ZeroToPositiveInfinity,
        Everything
    }

    public enum LockAxis
    {
        None = 0,
        Horizontal,
        Vertical
    }

    /// <summary>
    /// A default LogMessage has null text and type Info, because Info is the zero member.
    /// </summary>
    public struct LogMessage
    {
        public string text;
        public LogMessageType type;
    }

    public enum LogMessageType
    {
        Info = 0,
        Warning,
        Error
    }

    /// <summary>
    /// The ushort backing keeps each value in two bytes: Unknown is 0, USB is 1 and Bluetooth is 2.
    /// </summary>
    public enum NativeDeviceTransportType : ushort
    {
        Unknown = 0,
        USB,
        Bluetooth
    }

    /// <summary>
    /// A default instance has updateRate 0 and both flags false.
    /// </summary>
    public struct NativeInputOptions
    {
        public ushort updateRate;
        public bool enableXInput;
        public bool preventSleep;
    }

    /// <summary>
    /// Holds four uint parts; a default instance has all four at zero.
    /// </summary>
    public struct NativeVersionInfo
    {
        public uint major;
        public uint minor;
        public uint patch;
        public uint build;
    }

    public enum TouchControlAnchor
    {
        TopLeft = 0,
        CenterLeft,
        BottomLeft,
        TopCenter,
        Center,
        BottomCenter,
        TopRight,
        CenterRight,
        BottomRight
    }

    public enum TouchSpriteShape
    {
        Oval = 0,
        Rectangle
    }

    public enum TouchType
    {
        Direct = 0,
        Indirect,
        Stylus,
        Mouse
    }

    public enum TouchUnitType
    {
        Percent = 0,
        Pixels
    }
}
