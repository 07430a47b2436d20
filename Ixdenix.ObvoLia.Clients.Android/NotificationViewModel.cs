/*
 * Pairs an optional notification id with the notification contract shown in one row.
 */
using System;

namespace Ixdenix.ObvoLia.Clients.Android
{
    
    public class NotificationViewModel
    { 
        public Guid? NotificationId {get;set;}
        public Ixdenix.Notification.ServiceLayer.Contract.NotificationItemContract Notification {get;set;}
    }
}
