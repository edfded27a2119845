using System;
using UILayer.Enums;
using UILayer.Event_Args;

namespace UILayer.Classes
{
    /// <summary>
    /// Holds the application state, the active and target tools and the active session, and
    /// announces every state change.
    /// </summary>
    public class StateManager
    {
        public event EventHandler<StateChangedEventArgs> StateChanged;

        public AppState State { get; private set; }

        /// <summary>
        /// The tool that runs while the application is running.
        /// </summary>
        public ToolType CurrentlyActiveTool { get; set; }

        /// <summary>
        /// The tool being loaded while the state is ChangingTool.
        /// </summary>
        public ToolType TargetTool { get; set; }

        /// <summary>
        /// Session of the selected tab; 0 is the live session.
        /// </summary>
        public uint CurrentlyActiveSessionId { get; set; }

        public void ChangeState(AppState state)
        {
            State = state;
            EventHandler<StateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(this, new StateChangedEventArgs(state));
            }
        }

        /// <summary>
        /// Loads the target tool, which then becomes the active one.
        /// </summary>
        public void ChangeTool(ToolType targetTool)
        {
            TargetTool = targetTool;
            ChangeState(AppState.ChangingTool);
            CurrentlyActiveTool = targetTool;
        }
    }
}
