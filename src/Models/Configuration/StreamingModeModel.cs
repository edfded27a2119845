using System.Xml.Serialization;
using UILayer.Enums;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the configuration property of streaming mode
    /// </summary>
    public class StreamingModeModel : BaseConfigModel
    {
        /// <summary>
        /// Backing variable for streaming mode
        /// </summary>
        private StreamingMode _StreamingMode;
        /// <summary>
        /// Gets or sets the StreamingMode
        /// </summary>
        public StreamingMode StreamingMode
        { get { return _StreamingMode; }
            // This mode is stored separately from the streaming mode in the acquisition settings.
            // Setting one does not update the other.
            set { SetProperty(ref _StreamingMode, value); }
        }
    }
}
