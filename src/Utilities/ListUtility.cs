using System.Collections.Generic;
using System.Linq;

namespace UILayer.Utilities
{
    public static class ListUtility
    {
        /// <summary>
        /// True when both lists hold the same strings in the same order.
        /// </summary>
        public static bool AreEqual(List<string> first, List<string> second)
        {
            return first.SequenceEqual(second);
        }
    }
}
