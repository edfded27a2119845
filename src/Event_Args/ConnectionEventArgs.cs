using System;

namespace UILayer.Event_Args
{
    /// <summary>
    /// Arguments of the connection manager's connect and disconnect events.
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
    }
}
