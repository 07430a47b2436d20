namespace Ixdenix.Notification.BusinessLayer.Entities
{
    using System.Runtime.Serialization;
    using Ixdenix.Notification.BusinessLayer.Data;
    /// <summary>
    /// Статус отправки сообщения
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum NotificationDeliveryStatusType { 
        /// <summary>
        /// Отправлено
        /// </summary>
        [EnumMember]
        Sent = 1,
        /// <summary>
        /// Получено
        /// </summary>
        [EnumMember]
        Recieved = 2, 
        /// <summary>
        /// Прочитано
        /// </summary>
        [EnumMember]
        Read = 3, 
        /// <summary>
        /// Нет доставки
        /// </summary>
        [EnumMember]
        Failed = 4
    }


    /// <summary>
    /// Способ доставки сообщения
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum  NotificationDeliveryType { 
        
        /// <summary>
        /// На сайт
        /// </summary>
        [EnumMember]
        Site = 1,
        /// <summary>
        /// Iphone, привязываем к каждому пользователю устройства
        /// </summary>
        [EnumMember]
        Iphone = 2,
        /// <summary>
        /// Android, привязываем к каждому пользователю устройства
        /// </summary>
        [EnumMember]
        Android = 3,
        /// <summary>
        /// WindowsPhone, привязываем к каждому пользователю устройства
        /// </summary>
        [EnumMember]
        WindowsPhone = 4,
        /// <summary>
        /// На почту
        /// </summary>
        [EnumMember]
        Email = 5,
        /// <summary>
        /// На телефон смс
        /// </summary>
        [EnumMember]
        Sms = 6
    }

    /// <summary>
    /// The transport chosen for each MessageDelivery. It has a single App member where
    /// NotificationDeliveryType has Iphone, Android and WindowsPhone, so the numbers do not line
    /// up. Convert between the two enums by meaning, not by casting.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum TrasportTypeContract
    {
        /// <summary>
        /// На сайт
        /// </summary>
        [EnumMember]
        Site = 1,
        /// <summary>
        /// На приложение
        /// </summary>
        [EnumMember]
        App = 2,
        /// <summary>
        /// На почту
        /// </summary>
        [EnumMember]
        Email = 3,
        /// <summary>
        /// На телефон смс
        /// </summary>
        [EnumMember]
        Sms = 4
    }
}
