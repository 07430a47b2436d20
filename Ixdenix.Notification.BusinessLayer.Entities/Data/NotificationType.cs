namespace Ixdenix.Notification.BusinessLayer.Data
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Тип уведомления.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum NotificationType
    {
        /// <summary>
        /// The serializer writes enum members by name, so renaming a member breaks existing
        /// clients. The numbers matter wherever a value is kept as an int, as in
        /// NotificationDbModel.
        /// </summary>
        [EnumMember]
        Generic = 1,
        /// <summary>
        /// При изменении цены на товар, который есть в списке желаний, отправить письмо на почту.
        /// Важно: у Вас появилось предложение по товару «NAME»! Цена за 1 штуку «CENA» руб.
        /// Заходите на сайт и покупайте по акционной цене! 
        /// </summary>
        [EnumMember]
        SuggestedProductFound = 3,
        /// <summary>
        /// Платное размещение рекламы: Оплата размещения от 4 отделов на календарную неделю, неделю действует до
        /// end_date. Оплата размещения на разделах: из ALLALLALL. Поздравляем! Оплата размещения была произведена
        /// </summary>
        [EnumMember]
        PurchaseNotification = 4,
        /// <summary>
        /// Платное размещение рекламы: Куплен баннер имя :name на span-1.   Баннер будет размещен:
        /// спан_1 с start_date по end_date, спан_2 span_2 с start_date по end_date.  Куплены размеры 
        /// баннера: size_banner1, size_banner2.  Итоговая стоимость увеличится на сумму: итоговая_сумма.  
        /// Приятно иметь с Вами дело!
        /// </summary>
        [EnumMember]
        PurchasePlacementNotification = 5,
    }
}
