/*
 * Data contract that links a stored file, by FileId and FileName, to a notification through
 * NotificationId.
 */
namespace Ixdenix.Notification.BusinessLayer.Entities
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationAttachmentContract
    {
        /// <summary>
        /// Nullable, unlike the other Guids, so it may be left unset.
        /// </summary>
        [DataMember]
        public Guid? Id { get; set; }
        [DataMember]
        public Guid NotificationId { get; set; }
        [DataMember]
        public Guid FileId { get; set; }
        [DataMember]
        public string FileName { get; set; }
    }
}
