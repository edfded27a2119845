/*
 * Defines the two integer-backed codes of a status notification. StatusEventType names what
 * happened, from connection and probe changes through OBDII, NVH and signal finder events.
 * StatusEventValueType names a result or detail. Every member carries an explicit number, so
 * reordering or inserting members leaves existing values unchanged, and a code cast from an
 * integer maps by these numbers.
 */
namespace UILayer.VMM.Common
{
    /// <summary>
    /// Values run without gaps from 0 to 31. An integer cast outside that range still gives a
    /// StatusEventValueType, just one with no name, so a switch over it needs a default branch.
    /// </summary>
    public enum StatusEventValueType
    {
        STATUS_VALUE_SUCCESS = 0,
        STATUS_VALUE_FAILED = 1,
        STATUS_VALUE_NO_VMM_CONNECTION = 2,
        STATUS_VALUE_VMM_DEVICE_IN_USE = 3,
        STATUS_VALUE_WRONG_STATE = 4,
        STATUS_VALUE_CHANNEL_UNDEFINED = 5,
        STATUS_VALUE_EXCEPTION = 6,
        /// <summary>
        /// Members 7 through 15 use the STATUS_VAL_ prefix instead of STATUS_VALUE_; the numbering
        /// is unaffected.
        /// </summary>
        STATUS_VAL_UPD_SCAN_RATE_OUT_OF_RANGE = 7,
        STATUS_VAL_OFFSET_OUT_OF_RANGE = 8,
        STATUS_VAL_VOLTAGE_OUT_OF_RANGE = 9,
        STATUS_VAL_MM_API_ERROR = 10,
        STATUS_VAL_VMM_INI_ERROR = 11,
        STATUS_VAL_VMM_FRAME_MODE = 12,
        STATUS_VAL_VMM_ROLL_MODE = 13,
        STATUS_VAL_VMM_STREAM_MODE = 14,
        STATUS_VAL_VMM_TIMING_MODE = 15,
        /// <summary>
        /// Values 16 to 21 form the serial data group, 22 to 28 the power and temperature group,
        /// and 29 to 31 the MMAPI version group.
        /// </summary>
        STATUS_VALUE_SERIAL_DATA_COMM_ERROR = 16,
        STATUS_VALUE_SERIAL_DATA_PROTOCOL_ATTEMPT = 17,
        STATUS_VALUE_SERIAL_DATA_PROTOCOL_FAILED = 18,
        STATUS_VALUE_SERIAL_DATA_INSTALL_ERROR = 19,
        STATUS_VALUE_SERIAL_DATA_LOST_CONNECTION = 20,
        STATUS_VALUE_SERIAL_DATA_CONNECTING_VMM = 21,
        STATUS_VALUE_VMM_PWR_ST_EXTERNAL = 22,
        STATUS_VALUE_VMM_PWR_ST_USB = 23,
        STATUS_VALUE_VMM_PWR_ST_OVERTEMP = 24,
        STATUS_VALUE_VMM_PWR_REMOVED = 25,
        STATUS_VALUE_VMM_PWR_RESTORED = 26,
        STATUS_VALUE_VMM_TEMP_EXTREME = 27,
        STATUS_VALUE_VMM_TEMP_NORMAL = 28,
        STATUS_VALUE_VMM_MMAPI_FW_MISMATCH = 29,
        STATUS_VALUE_VMM_MMAPI_CLIENTAPP_MISMATCH = 30,
        STATUS_VALUE_VMM_MMAPI_VERSION_SUCCESS = 31
    }

    /// <summary>
    /// STATUS_EVENT_NONE is 0, so a new or defaulted StatusEventType field reads as no event until
    /// it is set; values run without gaps to 54.
    /// </summary>
    public enum StatusEventType
    {
        STATUS_EVENT_NONE = 0,
        STATUS_EVENT_VMM_CONNECTED = 1,
        STATUS_EVENT_VMM_DISCONNECTED = 2,
        STATUS_EVENT_VMM_CONNECTION_LOST = 3,
        STATUS_EVENT_VMM_CONNECTION_FAILED = 4,
        STATUS_EVENT_VMM_SCOPE_START = 5,
        STATUS_EVENT_VMM_METER_START = 6,
        STATUS_EVENT_VMM_MX_START = 7,
        STATUS_EVENT_VMM_MX_STOP = 8,
        STATUS_EVENT_VMM_PROBE_CONNECTED = 9,
        STATUS_EVENT_VMM_PROBE_DISCONNECTED = 10,
        STATUS_EVENT_VMM_CHANNEL_CONFIG = 11,
        STATUS_EVENT_VMM_CONFIG_INVALID = 12,
        STATUS_EVENT_VMM_PROBE_MISMATCH = 13,
        STATUS_EVENT_VMM_CONFIG_MISMATCH = 14,
        STATUS_EVENT_VMM_CHANNEL_RESUME = 15,
        STATUS_EVENT_VMM_CHANNEL_SUSPEND = 16,
        STATUS_EVENT_VMM_CONFIG_FAILED = 17,
        STATUS_EVENT_VMM_EXTCHANNEL_CONFIG = 18,
        STATUS_EVENT_VMM_EXTCHANNEL_CONFIG_INVALID = 19,
        STATUS_EVENT_VMM_DLC_CONNECTED = 20,
        STATUS_EVENT_VMM_DLC_PIN_DISCONNECTED = 21,
        STATUS_EVENT_VMM_SIGGEN_STARTED = 22,
        STATUS_EVENT_VMM_SIGGEN_STOPPED = 23,
        STATUS_EVENT_VMM_SIGGEN_ERROR = 24,
        STATUS_EVENT_VMM_INI_CONFIG_ERROR = 25,
        STATUS_EVENT_VMM_SCOPE_MODE = 26,
        STATUS_EVENT_VMM_INI_KEYMISSING = 27,
        /// <summary>
        /// Values 28 to 31 cover OBDII events, and 32 a change to vehicle properties.
        /// </summary>
        STATUS_EVENT_OBDII_ASYNC_EVENT = 28,
        STATUS_EVENT_OBDII_VEHICLE_CONNECT = 29,
        STATUS_EVENT_OBDII_VEHICLE_DISCONNECT = 30,
        STATUS_EVENT_OBDII_ACQUIRE_DATA = 31,
        STATUS_EVENT_VEHICLE_PROPERTY_CHANGED = 32,
        STATUS_EVENT_NVH_STARTED = 33,  // SCP_CR01998 -188: to notify UI that NVH is started
        STATUS_EVENT_NVH_STOPPED = 34,  // SCP_CR01998-188: to notify UI that NVH is stopped
        STATUS_EVENT_NVH_ERROR = 35,
        STATUS_EVENT_VMM_CLOSE_APP = 36,
        STATUS_EVENT_VMM_SCOPE_SUSPENDED = 37,
        STATUS_EVENT_VMM_SCOPE_RESUMED = 38,
        STATUS_EVENT_VMM_PROBE_PRESS = 39,
        STATUS_EVENT_VMM_PROBE_RELEASE = 40,
        STATUS_EVENT_VMM_POWER_MGT = 41,
        /// <summary>
        /// Probe zeroing has two events: started (42) and zeroed (43).
        /// </summary>
        STATUS_EVENT_VMM_PROBE_ZERO_STARTED = 42,
        STATUS_EVENT_VMM_PROBE_ZEROED = 43,
        STATUS_EVENT_VMM_TEMPERATURE_MGT = 44,
        STATUS_EVENT_VMM_MMAPI_COMPATIBILITY = 45,
        STATUS_EVENT_VMM_MMAPI_VERSIONS = 46,
        STATUS_EVENT_VMM_SIGGEN_OUTPUT_STARTED = 47,
        STATUS_EVENT_VMM_SIGGEN_OUTPUT_STOPPED = 48,		
        STATUS_EVENT_VMM_BATTERY_HEALTH_STARTED = 49,
        STATUS_EVENT_VMM_PENDANT_SWITCH_PRESS = 50,
        STATUS_EVENT_VMM_PENDANT_SWITCH_RELEASE = 51,
        /// <summary>
        /// The signal finder has three events: BEGIN (52), END (53) and ABORTED (54).
        /// </summary>
        STATUS_EVENT_SIGNAL_FINDER_BEGIN = 52,
        STATUS_EVENT_SIGNAL_FINDER_END = 53,
        STATUS_EVENT_SIGNAL_FINDER_ABORTED = 54
    }
}
