using System.Xml.Serialization;
using UILayer.Enums;
using UILayer.Models.Common;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Defines the properties of an extended channel
    /// </summary>
    public class ExtendedChannelConfigModel : BaseChannelConfigModel
    {
        /// <summary>
        /// Backing variable for the channel state
        /// </summary>
        private bool _IsChannelOn;

        /// <summary>
        /// Gets or sets the channel state
        /// </summary>
        public bool IsChannelOn
        {
            get { return _IsChannelOn; }
            set { SetProperty(ref _IsChannelOn, value); }
        }

        /// <summary>
        /// Backing variable for "Channel A Source"
        /// </summary>
        private uint _ChannelA;

        /// <summary>
        /// Gets or sets the Channel A source
        /// </summary>
        public uint ChannelA
        {
            get
            {
                return _ChannelA;
            }
            // Channel A and B are raw source numbers. Nothing here requires them to differ or to
            // name existing channels.
            set { SetProperty(ref _ChannelA, value); }
        }

        /// <summary>
        /// Backing variable for "Channel B Source"
        /// </summary>
        private uint _ChannelB;

        /// <summary>
        /// Gets or sets the Channel B source
        /// </summary>
        public uint ChannelB
        {
            get { return _ChannelB; }
            // Which of the two sources is actually used depends on ChannelCombination, which this
            // model does not enforce.
            set { SetProperty(ref _ChannelB, value); }
        }

        /// <summary>
        /// Backing variable for "Channel Measurement Combination"
        /// </summary>
        private ChannelCombination _ChannelCombination;

        /// <summary>
        /// Gets or sets the channel type
        /// </summary>
        public ChannelCombination ChannelCombination
        {
            get { return _ChannelCombination; }
            // An unset combination holds the enum's zero member, so a new model uses whichever
            // combination equals 0.
            set { SetProperty(ref _ChannelCombination, value); }
        }
    }
}
