using System.Collections.Generic;
using System.Xml.Serialization;

namespace UILayer.Models.Configuration
{
    /// <summary>
    /// Model that stores the configurations of meter tool
    /// </summary>
    public class MeterConfigModel : BaseConfigModel
    {
        private List<MeterChannelConfigModel> _MeterChannels;

        /// <summary>
        /// Gets or sets the list of meter channels
        /// </summary>
        public List<MeterChannelConfigModel> MeterChannels
        {
            get { return _MeterChannels; }
            // The list is null until assigned. Replacing it raises a change, but adding or
            // removing items does not, because List<T> raises no collection events.
            set { SetProperty(ref _MeterChannels, value); }
        }
    }
}
