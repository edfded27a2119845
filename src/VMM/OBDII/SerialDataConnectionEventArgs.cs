using System;

namespace UILayer.VMM.OBDII
{
    /// <summary>
    /// Arguments of the serial data connection events.
    /// </summary>
    public class SerialDataConnectionEventArgs : EventArgs
    {
    }
}
