namespace UILayer.Models.Common
{
    /// <summary>
    /// A numbered choice of a list, with the text it is shown by.
    /// </summary>
    public class MasterEntity
    {
        public long Value { get; set; }

        public string Name { get; set; }
    }
}
