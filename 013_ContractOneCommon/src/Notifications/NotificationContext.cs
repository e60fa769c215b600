/*
 * Collects Notification objects in insertion order in one list. Callers read the list through a
 * read-only view and test it with HasNotifications. ClearNotifications empties it so the instance
 * can be reused.
 */
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Common.Notifications
{
    public class NotificationContext : INotificationContext
    {
        private readonly List<Notification> _notifications;

        /// <summary>
        /// Returns the live list itself, so later additions or a clear show through a reference
        /// taken earlier.
        /// </summary>
        public IReadOnlyCollection<Notification> Notifications => _notifications;

        public bool HasNotifications => _notifications.Any();

        public NotificationContext()
        {
            _notifications = new List<Notification>();
        }

        /// <summary>
        /// Key and message are not checked; duplicates are kept and null values are stored as
        /// given.
        /// </summary>
        public Notification AddNotification(string key, string message)
        {
            var notification = new Notification(key, message);
            _notifications.Add(notification);

            return notification;
        }

        public Notification AddNotification(Notification notification)
        {
            _notifications.Add(notification);

            return notification;
        }

        public void AddNotifications(IReadOnlyCollection<Notification> notifications)
        {
            // AddRange throws ArgumentNullException for a null collection, and the same holds in
            // the two overloads below.
            this._notifications.AddRange(notifications);
        }

        public void AddNotifications(IList<Notification> notifications)
        {
            this._notifications.AddRange(notifications);
        }

        public void AddNotifications(ICollection<Notification> notifications)
        {
            this._notifications.AddRange(notifications);
        }

        public void ClearNotifications() => _notifications.Clear();
    }
}
