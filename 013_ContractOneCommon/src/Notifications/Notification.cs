/*
 * Immutable pair of a key and a message, both set once by the constructor.
 */
namespace ContractOne.Common.Notifications
{
    public class Notification
    {
        public string Key { get; }
        public string Message { get; }

        public Notification(string key, string message)
        {
            Key = key;
            Message = message;
        }
    }
}
