/*
 * Tracks the device's four standard channels, each as one ChannelState object made in the
 * constructor and kept for the life of the program, so every caller sees and shares those same
 * objects. Tools claim and free channels through SetChannelForUse and SetChannelFree, and
 * VMMController passes probe and channel configuration status events to the internal handlers.
 * Every change ends by raising ChannelStateChanged with the changed state; probe events raise
 * ProbeConnectDisconnect first. State is edited under _lock, but the handlers are called after the
 * lock is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UILayer.Interfaces;
using UILayer.Models.Common;
using UILayer.VMM.Oscilloscope;

namespace UILayer.VMM.Common
{
    /// <summary>
    /// Keeps the state of the device's standard channels: which tool holds each one and which
    /// probe is connected to it, as the probe and channel status events report.
    /// </summary>
    public class ChannelManager : IChannelManager
    {
        /// <summary>
        /// The channels get ids 0 to 3, so the mask from GetEnabledChannelsBitMask only uses bits 0
        /// to 3.
        /// </summary>
        private const int StandardChannelCount = 4;

        private static readonly ChannelManager _instance = new ChannelManager();

        private readonly List<ChannelState> _channelStates = new List<ChannelState>();
        /// <summary>
        /// Guards the list and the fields of its states; no handler is ever called while it is
        /// held.
        /// </summary>
        private readonly object _lock = new object();

        private ChannelManager()
        {
            for (int channelId = 0; channelId < StandardChannelCount; channelId++)
            {
                _channelStates.Add(new ChannelState
                {
                    ChannelId = channelId,
                    ChannelType = ChannelType.CHANNEL_TYPE_STANDARD,
                    IsChannelFree = true
                });
            }
        }

        public static IChannelManager IChannelmanagerInstance
        {
            get { return _instance; }
        }

        public Action<ChannelState> ChannelStateChanged { get; set; }

        public Action<ChannelInfo> ProbeConnectDisconnect { get; set; }

        /// <summary>
        /// Claims a free channel, or one the owner already holds; a channel held by another tool
        /// is refused.
        /// </summary>
        public bool SetChannelForUse(int channelId, ChannelOwner owner, ProbeColorCode probeId = ProbeColorCode.PRB_NONE)
        {
            // The lookup takes the lock on its own; the state's fields are then checked and
            // changed under the lock again.
            ChannelState state = GetChannelStateById(channelId);
            lock (_lock)
            {
                // Example: channel 2 is held by owner A, so A claiming it again returns true and
                // may update its probe, while owner B gets false; an id outside 0 to 3 finds no
                // state and also returns false.
                if (state == null || (!state.IsChannelFree && state.CurrentOwnerId != (uint)owner))
                    return false;

                state.IsChannelFree = false;
                state.CurrentOwnerId = (uint)owner;
                // PRB_NONE keeps whatever probe the channel already has.
                if (probeId != ProbeColorCode.PRB_NONE)
                    state.ProbeId = probeId;
            }
            // Raised even when the owner already held the channel.
            RaiseChannelStateChanged(state);
            return true;
        }

        /// <summary>
        /// Frees the channel if this owner holds it.
        /// </summary>
        public void SetChannelFree(int channelId, ChannelOwner owner)
        {
            ChannelState state = GetChannelStateById(channelId);
            lock (_lock)
            {
                // Freeing a channel that is already free, or that another owner holds, changes
                // nothing and raises no event.
                if (state == null || state.IsChannelFree || state.CurrentOwnerId != (uint)owner)
                    return;

                state.IsChannelFree = true;
                // Resetting the owner keeps a later owner comparison from matching the previous
                // holder.
                state.CurrentOwnerId = (uint)ChannelOwner.CHANNEL_OWNER_UNDEFINED;
            }
            RaiseChannelStateChanged(state);
        }

        public ChannelState GetChannelStateById(int channelId)
        {
            lock (_lock)
            {
                return _channelStates.FirstOrDefault(x => x.ChannelId == channelId);
            }
        }

        public List<ChannelState> GetAllChannelStates()
        {
            lock (_lock)
            {
                // A new list, but its items are the live state objects, not copies.
                return _channelStates.ToList();
            }
        }

        /// <summary>
        /// Bit n is set for each channel n the owner holds.
        /// </summary>
        public uint GetEnabledChannelsBitMask(ChannelOwner owner)
        {
            uint mask = 0;
            lock (_lock)
            {
                foreach (ChannelState state in _channelStates)
                {
                    // Example: an owner holding channels 0 and 2 gets 1 | 4 = 5.
                    if (!state.IsChannelFree && state.CurrentOwnerId == (uint)owner)
                        mask |= 1u << state.ChannelId;
                }
            }
            return mask;
        }

        /// <summary>
        /// Applies a probe connected or disconnected status event.
        /// </summary>
        internal void OnProbeConnectionChanged(int channelId, ProbeColorCode probeId, bool isConnected)
        {
            ChannelState state = GetChannelStateById(channelId);
            if (state == null)
                return;

            lock (_lock)
            {
                // On disconnect the stored probe becomes PRB_NONE, though the ChannelInfo below
                // still carries the reported probe id.
                state.ProbeId = isConnected ? probeId : ProbeColorCode.PRB_NONE;
            }

            Action<ChannelInfo> handler = ProbeConnectDisconnect;
            if (handler != null)
            {
                handler(new ChannelInfo { ChannelId = channelId, ProbeId = probeId, IsProbeConnected = isConnected });
            }
            RaiseChannelStateChanged(state);
        }

        /// <summary>
        /// Applies a channel configuration status event.
        /// </summary>
        internal void OnChannelConfigured(int channelId)
        {
            ChannelState state = GetChannelStateById(channelId);
            // An unknown channel id is ignored; a known one only has its unchanged state published
            // again.
            if (state != null)
                RaiseChannelStateChanged(state);
        }

        private void RaiseChannelStateChanged(ChannelState state)
        {
            Action<ChannelState> handler = ChannelStateChanged;
            if (handler != null)
            {
                handler(state);
            }
        }
    }
}
