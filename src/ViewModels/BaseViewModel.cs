using GalaSoft.MvvmLight.Messaging;
using UILayer.Enums;
using UILayer.Models.Common;
using UILayer.VMM.Common;
using UILayer.VMM.Common.VMMConnectionManager;

namespace UILayer.ViewModels
{
    /// <summary>
    /// Base of the tool view models: the tool they serve, the messenger they use and the device
    /// connection manager.
    /// </summary>
    public abstract class BaseViewModel : PropertyChangedBase
    {
        protected BaseViewModel(IMessenger messenger, ToolType toolType) : base(messenger)
        {
            ToolType = toolType;
        }

        public ToolType ToolType { get; private set; }

        /// <summary>
        /// The device connection manager, whose connection, power and temperature events the
        /// tool follows.
        /// </summary>
        public IVMMConnectionManager IVMMConnectionManager
        {
            get { return ConnectionManager.Instance; }
        }
    }
}
