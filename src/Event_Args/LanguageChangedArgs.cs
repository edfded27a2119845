namespace UILayer.Event_Args
{
    /// <summary>
    /// Messenger payload sent when the user interface language changes.
    /// </summary>
    public class LanguageChangedArgs
    {
    }
}
