using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace UILayer.Utilities
{
    /// <summary>
    /// An observable list of channel items that can be put in channel order in place.
    /// </summary>
    public class ChannelSortCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Orders the items by the key, moving each one only if it is out of place.
        /// </summary>
        public void ChannelSort<TKey>(Func<T, TKey> keySelector)
        {
            List<T> sorted = this.OrderBy(keySelector).ToList();
            for (int index = 0; index < sorted.Count; index++)
            {
                int oldIndex = IndexOf(sorted[index]);
                if (oldIndex != index)
                    Move(oldIndex, index);
            }
        }
    }
}
