using GalaSoft.MvvmLight.Messaging;
using UILayer.VMM.Common;

namespace UILayer
{
    /// <summary>
    /// The application core, shared by every part of the program: the messenger, the VMM
    /// controller and the sample counts the views ask the measurement library for.
    /// </summary>
    public class App
    {
        private static readonly App _instance = new App();

        private App()
        {
        }

        public static App Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// MvvmLight's default messenger, the one every view model's MessengerInstance uses.
        /// </summary>
        public IMessenger MessengerInstance
        {
            get { return Messenger.Default; }
        }

        public IVmmController VmmController
        {
            get { return VMMController.Instance; }
        }

        /// <summary>
        /// Samples per channel requested for a displayed frame.
        /// </summary>
        public uint FrameModeSampleCount
        {
            get { return 1000; }
        }

        /// <summary>
        /// Samples per channel requested for a playback mini image.
        /// </summary>
        public uint FrameBasedMiniImageSampleCount
        {
            get { return 100; }
        }
    }
}
