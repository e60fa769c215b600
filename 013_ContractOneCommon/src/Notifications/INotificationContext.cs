/*
 * Contract for gathering keyed notification messages. Callers add them one at a time or as whole
 * collections, then check HasNotifications or read everything back through a read-only collection.
 * Adding a single notification returns it, so the caller can keep a reference.
 */
using System.Collections.Generic;

namespace ContractOne.Common.Notifications
{
    public interface INotificationContext
    {
        bool HasNotifications { get; }

        IReadOnlyCollection<Notification> Notifications { get; }
        Notification AddNotification(string key, string message);
        Notification AddNotification(Notification notification);
        void AddNotifications(IReadOnlyCollection<Notification> notifications);
        void AddNotifications(IList<Notification> notifications);
        void AddNotifications(ICollection<Notification> notifications);
    }
}
