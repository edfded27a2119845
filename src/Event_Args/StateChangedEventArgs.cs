using System;
using UILayer.Enums;

namespace UILayer.Event_Args
{
    /// <summary>
    /// Arguments of the state manager's StateChanged event: the state entered.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        public StateChangedEventArgs(AppState state)
        {
            State = state;
        }

        public AppState State { get; private set; }
    }
}
