/*
 * Shared OBDII types: the handler signature for serial connection events, plus enums for protocol,
 * connection state and response type. The first two enums give every member an explicit number.
 * SerialDataResponseTypes numbers only its first member, so the later ones count up from 0 by
 * position.
 */
namespace UILayer.VMM.OBDII
{
    /// <summary>
    /// Signature of all four connection events on ISerialDataManager, passing the sender and a
    /// SerialDataConnectionEventArgs.
    /// </summary>
    public delegate void SerialConnectionEventHandler(object sender, SerialDataConnectionEventArgs args);
    /// <summary>
    /// Serial Data Protocol types
    /// </summary>
    public enum SerialDataProtocolType
    {
        PROTOCOL_NONE             = 0,
        PROTOCOL_AUTO             = 1,
        PROTOCOL_J1850_VPW        = 2,
        PROTOCOL_J1850_PWM        = 3,
        PROTOCOL_ISO_9141         = 4,
        PROTOCOL_ISO_14230_SLOW   = 5,
        PROTOCOL_ISO_14230_FAST   = 6,
        PROTOCOL_ISO_15765_500000 = 7,
        PROTOCOL_ISO_15765_250000 = 8,
        PROTOCOL_ISO_15765_500000_29 = 9,
        PROTOCOL_ISO_15765_250000_29 = 10
    };

    /// <summary>
    /// Serial Data Connection States
    /// </summary>
    public enum SerialDataConnectionState
    {
        CONNECTION_STATE_NOT_CONFIGURED = 0,
        CONNECTION_STATE_NO_CONNECTION = 1,
        CONNECTION_STATE_CONNECTED = 2,
        CONNECTION_STATE_CONNECTION_IN_PROGRESS = 3,
        CONNECTION_STATE_FAILED = 4
    };

    /// <summary>
    /// MM API Serial Data Response Types
    /// </summary>
    public enum SerialDataResponseTypes
    {
        /// <summary>
        /// Inserting a member here shifts the value of each one after it; PROTOCOL_FAILED is
        /// currently 8.
        /// </summary>
        SERIAL_DATA_RESPONSE_NONE = 0,
        SERIAL_DATA_RESPONSE_SUCCESS,
        SERIAL_DATA_RESPONSE_DATA_AVAILABLE,
        SERIAL_DATA_RESPONSE_CONNECTION_FAILED,
        SERIAL_DATA_RESPONSE_WRONG_STATE,
        SERIAL_DATA_RESPONSE_LOST_CONNECTION,
        SERIAL_DATA_RESPONSE_NO_CONNECTION,
        SERIAL_DATA_RESPONSE_NOT_CONFIGURED,
        SERIAL_DATA_RESPONSE_PROTOCOL_FAILED
    };
}
