namespace UILayer.Event_Args
{
    /// <summary>
    /// Messenger payload sent when the predefined (external) configuration mode is left.
    /// </summary>
    public class ExitPredefinedModeArgs
    {
    }
}
