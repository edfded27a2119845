/*
 * Declares shared VMM enums and one native callback type. BlockIdDataEventCallback is marked for
 * stdcall marshalling, so unmanaged code can call it with a result code and block id once that
 * block's data is ready. A delegate passed this way must stay referenced for as long as native
 * code holds it. ChannelCouplingType's converter lets its Description texts serve as display text.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using UILayer.Converters;

namespace UILayer.VMM.Common
{
    /// <summary>
    /// Internal, so the autorange event and sub-event codes are usable only inside this assembly.
    /// </summary>
    internal enum AREventType
    {
        EVENT_NONE = 0,
        EVENT_VMM_AUTORANGE = 1
    }

    internal enum ARSubEventType
    {
        SUB_EVENT_NONE = 0,
        SUB_EVENT_VMM_AUTORANGE_VOLTS = 1,
        SUB_EVENT_VMM_AUTORANGE_OHMS = 2
    }

    /// <summary>
    /// Callback invoked when the data for a block is available.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    public delegate void BlockIdDataEventCallback(uint resultCode, ulong blockId);

    [TypeConverter(typeof(EnumDescriptionConverter))]
    public enum ChannelCouplingType
    {
        [Description("")]
        eCOUPLING_UNDEFINED = 0,
        [Description("AC")]
        eCOUPLING_AC = 1,
        [Description("DC")]
        eCOUPLING_DC = 2
    }

    public enum ChannelMeasurementType
    {
        MEASUREMENT_TYPE_UNDEFINED = 0,
        MEASUREMENT_TYPE_VOLTAGE = 1,
        MEASUREMENT_TYPE_RESISTANCE = 2,
        MEASUREMENT_TYPE_CURRENT_50AMPS = 3,
        MEASUREMENT_TYPE_CURRENT_500AMPS = 4,
        MEASUREMENT_TYPE_PRESSURE = 5,
        MEASUREMENT_TYPE_PULSEWIDTH = 6,
        MEASUREMENT_TYPE_DUTYCYCLE = 7,
        MEASUREMENT_TYPE_FREQUENCY = 8,
        MEASUREMENT_TYPE_CONTINUITY = 9,
        MEASUREMENT_TYPE_ACCELERATION = 10,
        MEASUREMENT_TYPE_PERIOD = 11,
        MEASUREMENT_TYPE_TEMPERATURE = 12,
        MEASUREMENT_TYPE_VOLTAGE_PHOTOTACH = 13,
        MEASUREMENT_TYPE_IGNITION = 14,
        MEASUREMENT_TYPE_AUDIO = 15
    }

    /// <summary>
    /// Identifies the tool that owns a hardware channel.
    /// </summary>
    public enum ChannelOwner
    {
        /// <summary>
        /// IChannelManager takes these values when claiming a channel, freeing it, or building an
        /// owner's enabled-channel bit mask.
        /// </summary>
        CHANNEL_OWNER_UNDEFINED = 0,
        SCOPE = 1,
        METER = 2,
        SIGGEN = 3,
        VIBRATION = 4,
        DRIVESHAFTBALANCE = 5,
        BATTERYHEALTH = 6
    }

    public enum ChannelProbeRequirementMode
    {
        NotRequired = 0,
        Required = 1
    }
}
