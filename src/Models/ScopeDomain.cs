using UILayer.Enums;

namespace UILayer.Models
{
    /// <summary>
    /// A domain the scope's x axis can be in.
    /// </summary>
    public class ScopeDomain
    {
        public DomainMode Domain { get; set; }
    }
}
