/*
 * Contract for reading notifications by optional index range and registering a device id with a
 * registration id; events announce items or lists.
 */
using System.Collections.Generic;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public interface INotificationRepository
    {
        event OnItemReadyEventHandler OnItemReady;
        event OnItemsReadyEventHandler OnItemsReady;

        IList<NotificationViewModel> GetNotifications(int? startIndex, int? endIndex);
        void RegisterToken(string deviceId, string registrationId);
    }
}
