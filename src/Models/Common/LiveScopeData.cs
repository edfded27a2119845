namespace UILayer.Models.Common
{
    /// <summary>
    /// The samples of one channel in one block, with the channel's meter reading when it has one.
    /// </summary>
    public class LiveScopeData
    {
        public int ChannelID;
        public float[] fXValues;
        public float[] fYValues;
        public uint uSampleCountPerChannel;
        public float SamplingPeriod;
        public byte uOutOfRangeFlags;
        public MeterChannelItem MeterChannelDataItem;
    }
}
