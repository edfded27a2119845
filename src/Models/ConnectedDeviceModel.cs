using UILayer.Enums;

namespace UILayer.Models
{
    /// <summary>
    /// A measurement device the connection manager can connect to. Serial number 0 with
    /// interface None stands for the first available device.
    /// </summary>
    public class ConnectedDeviceModel
    {
        public uint SerialNumber { get; set; }

        public ConnectionType ConnectionType { get; set; }

        public DeviceState DeviceState { get; set; }
    }
}
