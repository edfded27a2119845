/*
 * Keeps one process-wide record of the vehicle's OBDII connection state, protocol and VIN, which
 * only HandleSerialDataEvent changes as status events arrive, and reports each change through one
 * of four events. A successful vehicle-connect event asks the library for the protocol and VIN
 * before marking the link connected. A failed connect marks it failed. A disconnect, or a
 * lost-connection response on an async or acquire-data event, clears all three fields through
 * Close. Every raised event carries the state and protocol as they stand after the change.
 */
using System;
using UILayer.VMM.Common;
using UILayer.VMM.OBDII;

namespace UILayer.VMM.SerialData
{
    /// <summary>
    /// Follows the vehicle's OBDII serial data connection through the serial status events and
    /// the library's OBDII entry points.
    /// </summary>
    public class SerialDataManager : ISerialDataManager
    {
        /// <summary>
        /// The single instance; the constructor is private, so Instance is the only way to reach
        /// it.
        /// </summary>
        private static readonly SerialDataManager _instance = new SerialDataManager();

        /// <summary>
        /// Only the initial value is NOT_CONFIGURED, since Close sets NO_CONNECTION, so this state
        /// means no connect or disconnect has been handled yet.
        /// </summary>
        private SerialDataConnectionState _connectionState = SerialDataConnectionState.CONNECTION_STATE_NOT_CONFIGURED;
        private SerialDataProtocolType _protocolType = SerialDataProtocolType.PROTOCOL_NONE;
        /// <summary>
        /// Kept non-null from start to Close, so callers can read VehicleVIN without a null check.
        /// </summary>
        private string _vehicleVIN = string.Empty;

        private SerialDataManager()
        {
        }

        public static ISerialDataManager Instance
        {
            get { return _instance; }
        }

        public event SerialConnectionEventHandler SerialConnectionSucceeded;
        public event SerialConnectionEventHandler SerialConnectionFailed;
        public event SerialConnectionEventHandler SerialConnectionStatus;
        public event SerialConnectionEventHandler SerialConnectionClosed;

        public SerialDataConnectionState ConnectionState
        {
            get { return _connectionState; }
        }

        public string VehicleVIN
        {
            get { return _vehicleVIN; }
        }

        public bool IsSerialDataConnected
        {
            // True only from a successful connect until Close; both FAILED and NOT_CONFIGURED read
            // as false.
            get { return _connectionState == SerialDataConnectionState.CONNECTION_STATE_CONNECTED; }
        }

        public SerialDataProtocolType ProtocolType
        {
            get { return _protocolType; }
        }

        /// <summary>
        /// Applies a serial status event. uResultCode is the library's serial data response; a
        /// vehicle connection that succeeds reads the protocol and VIN of the vehicle.
        /// </summary>
        public void HandleSerialDataEvent(UInt32 uEventId, UInt32 uResultCode, UInt32 uResultDetail1, UInt32 uResultDetail2)
        {
            SerialDataResponseTypes response = (SerialDataResponseTypes)uResultCode;
            // Event ids not listed below are ignored and leave every field unchanged.
            switch ((StatusEventType)uEventId)
            {
                case StatusEventType.STATUS_EVENT_OBDII_VEHICLE_CONNECT:
                    if (response == SerialDataResponseTypes.SERIAL_DATA_RESPONSE_SUCCESS)
                    {
                        uint protocol;
                        string vin;
                        // Protocol and VIN are stored before the state and before Raise, so
                        // SerialConnectionSucceeded handlers already see the new values.
                        NativeMethods.VMMController_OBDII_GetVehicleConnectionState(out protocol, out vin);
                        _protocolType = (SerialDataProtocolType)protocol;
                        _vehicleVIN = vin ?? string.Empty;
                        _connectionState = SerialDataConnectionState.CONNECTION_STATE_CONNECTED;
                        Raise(SerialConnectionSucceeded);
                    }
                    else
                    {
                        // Protocol and VIN are left as they were; only the state changes.
                        _connectionState = SerialDataConnectionState.CONNECTION_STATE_FAILED;
                        Raise(SerialConnectionFailed);
                    }
                    break;

                case StatusEventType.STATUS_EVENT_OBDII_VEHICLE_DISCONNECT:
                    Close();
                    break;

                case StatusEventType.STATUS_EVENT_OBDII_ASYNC_EVENT:
                case StatusEventType.STATUS_EVENT_OBDII_ACQUIRE_DATA:
                    // A lost connection is handled like a disconnect; every other response, errors
                    // included, is passed on as a status event with the state unchanged.
                    if (response == SerialDataResponseTypes.SERIAL_DATA_RESPONSE_LOST_CONNECTION)
                        Close();
                    else
                        Raise(SerialConnectionStatus);
                    break;
            }
        }

        /// <summary>
        /// The string resource id naming a protocol, such as "SerialData.Protocol.ISO_9141".
        /// </summary>
        public string ConvertProtocolToStringId(SerialDataProtocolType enumProtocol)
        {
            // The 9-character prefix is cut by length; PROTOCOL_NONE, for example, gives
            // "SerialData.Protocol.NONE".
            return "SerialData.Protocol." + enumProtocol.ToString().Substring("PROTOCOL_".Length);
        }

        private void Close()
        {
            // NO_CONNECTION, not the initial NOT_CONFIGURED, marks a link that existed and ended.
            _connectionState = SerialDataConnectionState.CONNECTION_STATE_NO_CONNECTION;
            _protocolType = SerialDataProtocolType.PROTOCOL_NONE;
            _vehicleVIN = string.Empty;
            Raise(SerialConnectionClosed);
        }

        private void Raise(SerialConnectionEventHandler handler)
        {
            // The delegate arrives as a parameter, so the null check and the call use the same
            // handler list.
            if (handler != null)
            {
                handler(this, new SerialDataConnectionEventArgs { ConnectionState = _connectionState, ProtocolType = _protocolType });
            }
        }
    }
}
