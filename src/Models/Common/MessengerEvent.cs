namespace UILayer.Models.Common
{
    /// <summary>
    /// A message between view models: its type and a payload whose members depend on the type.
    /// </summary>
    public class MessengerEvent
    {
        public MessengerType Type { get; set; }

        public dynamic Data { get; set; }
    }
}
