namespace UILayer.Models.Common
{
    /// <summary>
    /// A probe connection change on one channel.
    /// </summary>
    public class ChannelInfo
    {
    }
}
