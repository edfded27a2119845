using System;
using System.Collections.Generic;
using UILayer.Enums;
using UILayer.Event_Args;
using UILayer.Models;

namespace UILayer.VMM.Common
{
    /// <summary>
    /// Provides the mechanism to connect/disconnect and get the connection state of VMM.
    /// </summary>
    public interface IVMMConnectionManager
    {
        /// <summary>
        /// Gets a value indicating whether VMM Control is connected to VMM Device.
        /// </summary>
        bool IsVmmDeviceConnected { get; }
        /// <summary>
        /// Gets a value indicating whether VCMM is in normal power.
        /// </summary>
        bool IsVcmmNormalPower { get; }
        /// <summary>
        /// Gets a value indicating whether VCMM is in normal temperature.
        /// </summary>
        bool IsVcmmNormalTemperature { get; }
        /// <summary>
        /// Gets a value indicating whether connection with VCMM is disabled, if VCMM receiver is busy.
        /// </summary>
        bool IsVcmmDisabled { get; }
        /// <summary>
        /// Gets value for VCMM Serial number.
        /// </summary>
        uint VcmmSerialNumber { get; }
        /// <summary>
        /// Gets VCMM connection type.
        /// </summary>
        ConnectionType VcmmConnectionType { get; }

        /// <summary>
        /// Raised when VCMM is in high temperatue.
        /// </summary>
        event EventHandler HighTemperature;
        /// <summary>
        /// Raised when VCMM is normal temperature after high temperature.
        /// </summary>
        event EventHandler NormalTemperature;
        /// <summary>
        /// Raised when VCMM rises from low voltage power.
        /// </summary>
        event EventHandler NormalPower;
        /// <summary>
        /// Raised when VCMM is falls to critically low voltage power.
        /// </summary>
        event EventHandler LowPower;
        /// <summary>
        /// Raised when connection with VMM device is disconnected.
        /// </summary>
        event EventHandler<ConnectionEventArgs> VMMDisconnected;
        /// <summary>
        /// Raised when disconnect with VMM device is initiated.
        /// </summary>
        event EventHandler<ConnectionEventArgs> VMMDisconnecting;
        /// <summary>
        /// Raised when connection with VMM device is established.
        /// </summary>
        event EventHandler<ConnectionEventArgs> VMMConnected;
        /// <summary>
        /// Raised when connection with VMM device is initiated.
        /// </summary>
        event EventHandler<ConnectionEventArgs> VMMConnecting;

        /// <summary>
        /// Connect to VMM Device.
        /// </summary>
        /// <param name="device">Device details.</param>
        void ConnectDevice(ConnectedDeviceModel device);
        /// <summary>
        /// Disconnect the connected VMM device.
        /// </summary>
        void DisconnectDevice();
        /// <summary>
        /// Cancel the device connection.
        /// </summary>
        void CancelConnect();
        /// <summary>
        /// Retrieve list of available VMM devices.
        /// </summary>
        /// <param name="USBDevices">List of USB devices.</param>
        /// <param name="EthernetDevices">List of ethernet devices.</param>
        /// <param name="WiFiDevices">List of WIFI devices.</param>
        void GetAvailableDevices(
            out List<ConnectedDeviceModel> USBDevices,
            out List<ConnectedDeviceModel> EthernetDevices,
            out List<ConnectedDeviceModel> WiFiDevices);
    }
}
