/*
 * Only holds enums for modal dialogs: which buttons show, what the user chose, the message kind,
 * and states that disable dialog actions.
 */
using System.Windows;
using UILayer.Models.Common;

namespace UILayer.ModalDialogs
{
	public enum DisablingState
	{
		Close,
		Cancel,
		Save,
		Restart,
        DurationComplete
    }

    public enum MessageDialogButton
    {
        None,
        Ok,
        OkCancel,
        Close
    }

    public enum MessageDialogResult
    {
        None,
        Ok,
        Cancel,
        Close
    }

    public enum MessageDialogType
    {
        Error,
        Information,
        Warning,
    }
}
