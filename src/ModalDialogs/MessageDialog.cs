using System.Windows;
using UILayer.Utilities;

namespace UILayer.ModalDialogs
{
    /// <summary>
    /// Shows a message to the user in a modal box over the main window and returns the button
    /// the user chose.
    /// </summary>
    public class MessageDialog
    {
        private static readonly MessageDialog _instance = new MessageDialog();

        private MessageDialog()
        {
        }

        public static MessageDialog Instance
        {
            get { return _instance; }
        }

        public MessageDialogResult Show(string message, MessageDialogButton button, MessageDialogType type)
        {
            MessageBoxButton boxButton = button == MessageDialogButton.OkCancel ? MessageBoxButton.OKCancel : MessageBoxButton.OK;
            MessageBoxImage image;
            switch (type)
            {
                case MessageDialogType.Error:
                    image = MessageBoxImage.Error;
                    break;
                case MessageDialogType.Warning:
                    image = MessageBoxImage.Warning;
                    break;
                default:
                    image = MessageBoxImage.Information;
                    break;
            }

            Window owner = Tools.GetMainWindow();
            string title = owner == null ? string.Empty : owner.Title;
            MessageBoxResult result = owner == null
                ? MessageBox.Show(message, title, boxButton, image)
                : MessageBox.Show(owner, message, title, boxButton, image);

            switch (result)
            {
                case MessageBoxResult.OK:
                    return button == MessageDialogButton.Close ? MessageDialogResult.Close : MessageDialogResult.Ok;
                case MessageBoxResult.Cancel:
                    return MessageDialogResult.Cancel;
                default:
                    return MessageDialogResult.None;
            }
        }
    }
}
