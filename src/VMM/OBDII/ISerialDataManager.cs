/*
 * Contract for a serial data connection manager. Callers read connection state, protocol and VIN,
 * subscribe to four connection events, and feed raw notifications in through
 * HandleSerialDataEvent.
 */
using System;

namespace UILayer.VMM.OBDII
{
    public interface ISerialDataManager
    {
        event SerialConnectionEventHandler SerialConnectionSucceeded;
        event SerialConnectionEventHandler SerialConnectionFailed;
        event SerialConnectionEventHandler SerialConnectionStatus;
        event SerialConnectionEventHandler SerialConnectionClosed;
        /// <summary>
        /// Serial Data connection state
        /// </summary>
        SerialDataConnectionState ConnectionState { get; }

        /// <summary>
        /// VehicleVIN
        /// </summary>
        string VehicleVIN { get; }

        bool IsSerialDataConnected { get; }

        /// <summary>
        /// Serial Data Protocol Type
        /// </summary>
        SerialDataProtocolType ProtocolType { get; }

        /// <summary>
        /// Takes the event id, result code and two detail words as raw 32-bit values, leaving their
        /// mapping to the implementation.
        /// </summary>
        void HandleSerialDataEvent(UInt32 uEventId, UInt32 uResultCode, UInt32 uResultDetail1, UInt32 uResultDetail2);

        string ConvertProtocolToStringId(SerialDataProtocolType enumProtocol);

    }
}
