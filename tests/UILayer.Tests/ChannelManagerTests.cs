/*
 * Checks that the shared channel manager gives a channel to one owner at a time, lets only that
 * owner free it, and reports each accepted ownership change through ChannelStateChanged.
 */
using System.Collections.Generic;
using UILayer.Models.Common;
using UILayer.VMM.Common;
using Xunit;

namespace UILayer.Tests
{
    public class ChannelManagerTests
    {
        [Fact]
        public void AChannelBelongsToOneOwnerUntilThatOwnerFreesIt()
        {
            var manager = ChannelManager.IChannelmanagerInstance;
            var changes = new List<int>();
            manager.ChannelStateChanged += state => changes.Add(state.ChannelId);

            Assert.True(manager.SetChannelForUse(1, ChannelOwner.METER, ProbeColorCode.PRB_LEAD_RED));
            Assert.True(manager.SetChannelForUse(3, ChannelOwner.METER));
            Assert.False(manager.SetChannelForUse(1, ChannelOwner.SCOPE));
            // Bit n stands for channel n, so channels 1 and 3 give 2 + 8 = 0xA.
            Assert.Equal(0xAu, manager.GetEnabledChannelsBitMask(ChannelOwner.METER));
            Assert.Equal(0u, manager.GetEnabledChannelsBitMask(ChannelOwner.SCOPE));

            // A free by an owner that does not hold the channel is ignored.
            manager.SetChannelFree(1, ChannelOwner.SCOPE);
            Assert.False(manager.GetChannelStateById(1).IsChannelFree);

            manager.SetChannelFree(1, ChannelOwner.METER);
            manager.SetChannelFree(3, ChannelOwner.METER);
            Assert.True(manager.GetChannelStateById(1).IsChannelFree);
            Assert.True(manager.SetChannelForUse(1, ChannelOwner.SCOPE));
            manager.SetChannelFree(1, ChannelOwner.SCOPE);

            // The refused take by SCOPE and the ignored free raise no event, so only the six
            // accepted changes appear.
            Assert.Equal(new[] { 1, 3, 1, 3, 1, 1 }, changes);
            Assert.False(manager.SetChannelForUse(7, ChannelOwner.METER));
        }
    }
}
