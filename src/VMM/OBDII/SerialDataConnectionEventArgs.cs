using System;

namespace UILayer.VMM.OBDII
{
    /// <summary>
    /// Arguments of the serial data connection events: the connection state and protocol after
    /// the change.
    /// </summary>
    public class SerialDataConnectionEventArgs : EventArgs
    {
        public SerialDataConnectionState ConnectionState { get; set; }

        public SerialDataProtocolType ProtocolType { get; set; }
    }
}
