namespace Ixdenix.Notification.BusinessLayer.Entities
{
    using Ixdenix.Notification.BusinessLayer.Data;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Контракт на оповещение
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationContract
    {
        /// <summary>
        /// Локальный цифровой ID
        /// </summary>
        [DataMember]
        public string LocalId { get; set; }

        /// <summary>
        /// Отправитель - объект ID
        /// </summary>
        [DataMember]
        public Guid? SenderObjectId { get; set; }
        /// <summary>
        /// Отправитель - объект тип объекта
        /// </summary>
        [DataMember]
        public int? SenderObjectTypeId { get; set; }
        /// <summary>
        /// Id Типа
        /// </summary>
        [DataMember]
        public NotificationType TypeId { get; set; }

        /// <summary>
        /// ObjectId
        /// </summary>
        [DataMember]
        public Guid? ObjectId { get; set; }

        /// <summary>
        /// Оставить сообщения
        /// </summary>
        [DataMember]
        public List<MessageDelivery> Delivery { get; set; }
    }
}
