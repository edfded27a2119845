using System.Collections;

namespace UILayer.Models.Common
{
    /// <summary>
    /// A group of items of a configuration pane.
    /// </summary>
    public class ConfigItemGroupModel
    {
        public long Id { get; set; }

        public IEnumerable ConfigurationItems { get; set; }
    }
}
