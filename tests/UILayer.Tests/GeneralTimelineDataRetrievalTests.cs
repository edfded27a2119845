/*
 * Checks that loading mini images for three blocks from sequence number 20 sends one batch per
 * block, in order, through the installed loaded callback.
 */
using System.Collections.Generic;
using System.Threading;
using UILayer.RecordAndPlayback.Common;
using Xunit;

namespace UILayer.Tests
{
    public class GeneralTimelineDataRetrievalTests
    {
        [Fact]
        public void MiniImagesFollowTheBlocksTheLibraryReportsLoaded()
        {
            var timeline = new GeneralTimelineDataRetrieval(3);
            var blocks = new List<ulong>();
            var selected = new ManualResetEventSlim();
            timeline.SendMiniImageData = (images, blockId, firstImage) => blocks.Add(blockId);
            // The test takes SetSelectedItem as the end of loading and waits up to five seconds
            // for it before reading the blocks.
            timeline.SetSelectedItem = selected.Set;

            timeline.InstallDataBlockLoadedCallback();
            timeline.firstMiniImageDataBlockSeqNo = 20;
            timeline.LoadMiniImagesForindex(20, 3, 0x3);

            Assert.True(selected.Wait(5000));
            Assert.Equal(new ulong[] { 20, 21, 22 }, blocks);
        }
    }
}
