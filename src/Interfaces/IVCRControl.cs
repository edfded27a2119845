/*
 * Declares seven playback-navigation commands as settable ICommand properties, plus
 * initialzeVCRCommands, which sets them up for binding.
 */
using System.Windows.Input;

namespace UILayer.Interfaces
{
    public interface IVCRControl
    {
        ICommand ExecuteFirstCommand { get; set; }
        ICommand ExecutePrevCommand { get; set; }
        ICommand ExecutePlayCommand { get; set; }
        ICommand ExecuteStopCommand { get; set; }
        ICommand ExecutePauseCommand { get; set; }
        ICommand ExecuteNextCommand { get; set; }
        ICommand ExecuteLastCommand { get; set; }
        void initialzeVCRCommands();
    }
}
