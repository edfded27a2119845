/*
 * Connects to and disconnects from the device through the library, and turns the library's
 * connection, power and temperature status events into .NET events. The connected, power,
 * temperature and serial number properties are read from the library on every get, while
 * IsVcmmDisabled is kept here from status events. ConnectDevice and DisconnectDevice raise
 * VMMConnecting or VMMDisconnecting before calling the library; the outcome arrives later, when
 * VMMController hands the matching status event to OnStatusEvent. A failed connection raises
 * VMMDisconnected rather than an event of its own.
 */
using System;
using System.Collections.Generic;
using UILayer.Enums;
using UILayer.Event_Args;
using UILayer.Models;

namespace UILayer.VMM.Common.VMMConnectionManager
{
    /// <summary>
    /// Connects to and disconnects from the measurement device through the library's connection
    /// manager, and raises the connection, power and temperature events the status events
    /// report.
    /// </summary>
    public class ConnectionManager : IVMMConnectionManager
    {
        private static readonly ConnectionManager _instance = new ConnectionManager();

        /// <summary>
        /// Written only in OnStatusEvent: true after a failed connection whose value is
        /// DEVICE_IN_USE, false after a connection or a failure for any other reason; a disconnect
        /// leaves it as it was.
        /// </summary>
        private bool _isVcmmDisabled;

        private ConnectionManager()
        {
        }

        public static ConnectionManager Instance
        {
            get { return _instance; }
        }

        public bool IsVmmDeviceConnected
        {
            get { return NativeMethods.ConnectionManager_IsConnected(); }
        }

        public bool IsVcmmNormalPower
        {
            get { return NativeMethods.ConnectionManager_IsPowerStateOk(); }
        }

        public bool IsVcmmNormalTemperature
        {
            get { return NativeMethods.ConnectionManager_IsTemperatureStateOk(); }
        }

        /// <summary>
        /// True after a connection failed because the device is in use by another application,
        /// until the next connection.
        /// </summary>
        public bool IsVcmmDisabled
        {
            get { return _isVcmmDisabled; }
        }

        public uint VcmmSerialNumber
        {
            get { return NativeMethods.ConnectionManager_GetSerialNumber(); }
        }

        public ConnectionType VcmmConnectionType
        {
            // The library's interface number is cast to ConnectionType as it stands, with no check
            // that it names a member.
            get { return (ConnectionType)NativeMethods.ConnectionManager_GetConnectedInterface(); }
        }

        public event EventHandler HighTemperature;
        public event EventHandler NormalTemperature;
        public event EventHandler NormalPower;
        public event EventHandler LowPower;
        public event EventHandler<ConnectionEventArgs> VMMDisconnected;
        public event EventHandler<ConnectionEventArgs> VMMDisconnecting;
        public event EventHandler<ConnectionEventArgs> VMMConnected;
        public event EventHandler<ConnectionEventArgs> VMMConnecting;

        public void ConnectDevice(ConnectedDeviceModel device)
        {
            Raise(VMMConnecting);
            // The device must not be null; its serial number and interface are what the library
            // connects to.
            NativeMethods.ConnectionManager_Connect(device.SerialNumber, (uint)device.ConnectionType);
        }

        public void DisconnectDevice()
        {
            Raise(VMMDisconnecting);
            NativeMethods.ConnectionManager_Disconnect();
        }

        public void CancelConnect()
        {
            // Unlike connect and disconnect, cancelling raises no event here.
            NativeMethods.ConnectionManager_Cancel();
        }

        /// <summary>
        /// Lists the devices the library knows, by the interface they are reached through.
        /// </summary>
        public void GetAvailableDevices(out List<ConnectedDeviceModel> USBDevices, out List<ConnectedDeviceModel> EthernetDevices, out List<ConnectedDeviceModel> WiFiDevices)
        {
            USBDevices = new List<ConnectedDeviceModel>();
            EthernetDevices = new List<ConnectedDeviceModel>();
            WiFiDevices = new List<ConnectedDeviceModel>();

            uint[] serialNumbers, interfaces, moduleStates;
            // The library gives three parallel arrays; entry i of each describes the same device.
            NativeMethods.ConnectionManager_GetDevices(out serialNumbers, out interfaces, out moduleStates);
            if (serialNumbers == null || interfaces == null || moduleStates == null)
                return;

            // The shortest array bounds the loop, so with 3 serial numbers and 2 interfaces only 2
            // devices are listed.
            for (int i = 0; i < serialNumbers.Length && i < interfaces.Length && i < moduleStates.Length; i++)
            {
                ConnectedDeviceModel device = new ConnectedDeviceModel
                {
                    SerialNumber = serialNumbers[i],
                    ConnectionType = (ConnectionType)interfaces[i],
                    DeviceState = (DeviceState)moduleStates[i]
                };
                // A device whose interface is none of these three is left out of every list; the
                // lists are never null, even when the library gives no arrays.
                switch (device.ConnectionType)
                {
                    case ConnectionType.USB:
                        USBDevices.Add(device);
                        break;
                    case ConnectionType.Ethernet:
                        EthernetDevices.Add(device);
                        break;
                    case ConnectionType.Wireless:
                        WiFiDevices.Add(device);
                        break;
                }
            }
        }

        /// <summary>
        /// Applies a connection, power or temperature status event.
        /// </summary>
        internal void OnStatusEvent(StatusEventType eventId, StatusEventValueType value)
        {
            switch (eventId)
            {
                case StatusEventType.STATUS_EVENT_VMM_CONNECTED:
                    _isVcmmDisabled = false;
                    Raise(VMMConnected);
                    break;
                case StatusEventType.STATUS_EVENT_VMM_CONNECTION_FAILED:
                    // Example: a failure reported as DEVICE_IN_USE sets the flag to true, any
                    // other failure value sets it to false.
                    _isVcmmDisabled = value == StatusEventValueType.STATUS_VALUE_VMM_DEVICE_IN_USE;
                    Raise(VMMDisconnected);
                    break;
                case StatusEventType.STATUS_EVENT_VMM_DISCONNECTED:
                // A requested disconnect and a lost connection raise the same event.
                case StatusEventType.STATUS_EVENT_VMM_CONNECTION_LOST:
                    Raise(VMMDisconnected);
                    break;
                case StatusEventType.STATUS_EVENT_VMM_POWER_MGT:
                    // Power and temperature values other than the two checked raise nothing.
                    if (value == StatusEventValueType.STATUS_VALUE_VMM_PWR_REMOVED)
                        Raise(LowPower);
                    else if (value == StatusEventValueType.STATUS_VALUE_VMM_PWR_RESTORED)
                        Raise(NormalPower);
                    break;
                case StatusEventType.STATUS_EVENT_VMM_TEMPERATURE_MGT:
                    if (value == StatusEventValueType.STATUS_VALUE_VMM_TEMP_EXTREME)
                        Raise(HighTemperature);
                    else if (value == StatusEventValueType.STATUS_VALUE_VMM_TEMP_NORMAL)
                        Raise(NormalTemperature);
                    break;
            }
        }

        /// <summary>
        /// Each call builds a new ConnectionEventArgs with no properties set.
        /// </summary>
        private void Raise(EventHandler<ConnectionEventArgs> handler)
        {
            if (handler != null)
                handler(this, new ConnectionEventArgs());
        }

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
