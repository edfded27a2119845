using System.Windows.Media;
using UILayer.Models.Common;

namespace UILayer.Helpers
{
    public static class ProbeColorHelper
    {
        /// <summary>
        /// The color a channel is drawn in for its probe: the lead's color for the colored leads,
        /// gray for the other probes, transparent without a probe.
        /// </summary>
        public static SolidColorBrush LoadColor(ProbeColorCode probe)
        {
            switch (probe)
            {
                case ProbeColorCode.PRB_NONE:
                    return Brushes.Transparent;
                case ProbeColorCode.PRB_LEAD_RED:
                case ProbeColorCode.PRB_IGN_RED:
                    return Brushes.Red;
                case ProbeColorCode.PRB_LEAD_BLUE:
                case ProbeColorCode.PRB_IGN_BLUE:
                    return Brushes.Blue;
                case ProbeColorCode.PRB_LEAD_YELLOW:
                case ProbeColorCode.PRB_IGN_YELLOW:
                    return Brushes.Gold;
                case ProbeColorCode.PRB_LEAD_GREEN:
                case ProbeColorCode.PRB_IGN_GREEN:
                    return Brushes.Green;
                default:
                    return Brushes.Gray;
            }
        }
    }
}
