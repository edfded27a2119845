namespace UILayer.Models
{
    /// <summary>
    /// A measurement device the connection manager can connect to.
    /// </summary>
    public class ConnectedDeviceModel
    {
    }
}
