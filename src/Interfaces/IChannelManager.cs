using System;
using System.Collections.Generic;
using UILayer.Models.Common;
using UILayer.VMM.Common;

namespace UILayer.Interfaces
{
    /// <summary>
    /// The interface specifies method required for use with a hardware channel.
    /// </summary>
    public interface IChannelManager
    {
        /// <summary>
        /// Determines whether a channel is available to be claimed by an owner.
        /// </summary>
        /// <param name="channelId">The channel to attempt.</param>
        /// <param name="owner">The feature wishing to claim the channel.</param>
        /// <param name="probeId">An optional parameter used to notify what probe is connected to the specific channel.</param>
        /// <returns>A boolean value indicating if the claim was successful.</returns>
        bool SetChannelForUse(int channelId, ChannelOwner owner, ProbeColorCode probeId = ProbeColorCode.PRB_NONE);
        /// <summary>
        /// The method relinquishes control and makes the specified channel available to other UI Tools.
        /// Once SetChannelFree is invoked, it is necessary to initialize the channel to use it going forward.
        /// </summary>
        /// <param name="channelId">The channel to free.</param>
        /// <param name="owner"></param>
        void SetChannelFree(int channelId, ChannelOwner owner);
        /// <summary>
        /// Delegate method allowing notification when channel state is changed.
        /// The UI layer utilitizes this callback when a new probe is connected to a channel. 
        /// This allows us to listen to Oscilloscope event changes so 
        /// we can update Channel Configuration tools for appropriate signal types.
        /// </summary>
        Action<ChannelState> ChannelStateChanged{ get; set; }
        /// <summary>
        /// Delegate method allowing notification when probe is connected or disconnected.
        /// The UI allows you to bind to the action and receive events when the
        /// VMM's probe connection state has changed..
        /// </summary>
        Action<ChannelInfo> ProbeConnectDisconnect { get; set; }
        /// <summary>
        /// Retrieves a specific ChannelState based on the channelid provided.
        /// </summary>
        /// <param name="channelId">The channel number.</param>
        /// <returns>ChannelState object</returns>
        ChannelState GetChannelStateById(int channelId);
        /// <summary>
        /// Retrieves all channel states.
        /// </summary>
        /// <returns></returns>
        List<ChannelState> GetAllChannelStates();
        /// <summary>
        /// Gets the enabled channels reference object for accessibility
        /// </summary>
        /// <param name="owner">Channel owner</param>
        uint GetEnabledChannelsBitMask(ChannelOwner owner);
    }
}
