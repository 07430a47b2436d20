/*
 * Declares the nine notification operations offered to callers; each takes an app token, a user
 * token and a request type of its own, and four of them return a typed response while five return
 * nothing.
 */
namespace Ixdenix.Notification.ServiceLayer.Sdk
{
    using Ixdenix.Notification.ServiceLayer.Contract;

    public interface INotificationService
    {
        void NotificationTokenRegister(string appToken, string userToken, NotificationTokenRegisterRequest request);

        void NotificationTokenUnregister(string appToken, string userToken, NotificationTokenUnregisterRequest request);

        /// <summary>
        /// NotificationCheck returns a response, while NotificationChecked below returns nothing;
        /// they are separate operations with different request types.
        /// </summary>
        NotificationCheckResponse NotificationCheck(string appToken, string userToken, NotificationCheckRequest request);

        void NotificationChecked(string appToken, string userToken, NotificationCheckedRequest request);

        void NotificationSetSeenAll(string appToken, string userToken, NotificationSetSeenAllRequest request);

        NotificationGetListResponse NotificationGetList(string appToken, string userToken, NotificationGetListRequest request);

        NotificationGetByIdResponse NotificationGetById(string appToken, string userToken, NotificationGetByIdRequest request);

        void NotificationDeliverySetSeen(string appToken, string userToken, NotificationDeliverySetSeenRequest request);

        NotificationAttachmentGetResponse NotificationAttachmentGet(string appToken, string userToken, NotificationAttachmentGetRequest request);        
    }
}
