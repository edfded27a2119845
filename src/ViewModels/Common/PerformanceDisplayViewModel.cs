/*
 * Keeps one shared, process-wide count of display updates and raises a change notification through
 * SetProperty when the count is set, so a bound view can show it.
 */
using UILayer.Models.Common;

namespace UILayer.ViewModels.Common
{
    /// <summary>
    /// Counts the display updates of the live data.
    /// </summary>
    public class PerformanceDisplayViewModel : PropertyChangedBase
    {
        private static readonly PerformanceDisplayViewModel _instance = new PerformanceDisplayViewModel();

        private ulong _numberOfUpdates;

        /// <summary>
        /// The private constructor leaves Instance as the only way to reach the object.
        /// </summary>
        private PerformanceDisplayViewModel()
        {
        }

        public static PerformanceDisplayViewModel Instance
        {
            get { return _instance; }
        }

        public ulong NumberOfUpdates
        {
            get { return _numberOfUpdates; }
            set { SetProperty(ref _numberOfUpdates, value); }
        }
    }
}
