using System;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;

/// <summary>
///     Сервис методов для работы с получателями
/// </summary>
namespace Ixdenix.ObvoLia.ServiceLayer.Sdk
{
    public interface IOwnerService
    {
        /// <summary>
        /// Получение всех избранных организаций, продавцов или производителей / Только для закупщиков В запрос обязательно необходимо добавить один из 2 параметров: ProducersOnly или VendorsOnly. Так же при необходимости осуществления выборки на основе позиции получателя добавим в запрос параметры Radius (Радиус выборки) и Position (Геопозиция ОТ)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        FavoriteOrganizationGetResponse FavoriteOrganizationGet(String appToken, String userToken, FavoriteOrganizationGetRequest request);
        /// <summary>
        ///  Получение всех идентификаторов избранных организаций, продавцов или производителей / Только для закупщиков Аналогичный запрос, но в результате вернем только идентификаторы
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        FavoriteOrganizationGetIdsResponse FavoriteOrganizationGetIds(String appToken, String userToken, FavoriteOrganizationGetIdsRequest request);
        /// <summary>
        ///  Добавление в избранные организации, продавцов или производителей / Только для закупщиков
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void FavoriteOrganizationAdd(String appToken, String userToken, FavoriteOrganizationAddRequest request);
        /// <summary>
        ///  Удаление из избранных организаций, продавцов или производителей / Только для закупщиков
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void FavoriteOrganizationRemove(String appToken, String userToken, FavoriteOrganizationRemoveRequest request);
        /// <summary>
        /// Получение всех организаций, продавцов или производителей / Только для закупщиков В запрос обязательно необходимо добавить один из 2 параметров: ProducersOnly или VendorsOnly. Так же при необходимости осуществления выборки на основе позиции получателя добавим в запрос параметры Radius (Радиус выборки) и Position (Геопозиция ОТ)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        OrganizationGetByPositionResponse OrganizationGetByPosition(String appToken, String userToken, OrganizationGetByPositionRequest request);
        /// <summary>
        /// Получение всех избранных организаций, продавцов или производителей / Только для закупщиков В запрос обязательно необходимо добавить один из 2 параметров: ProducersOnly или VendorsOnly. Так же при необходимости осуществления выборки на основе позиции получателя добавим в запрос параметры Radius (Радиус выборки) и Position (Геопозиция ОТ)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        FavoriteOrganizationGetByPositionResponse FavoriteOrganizationGetByPosition(String appToken, String userToken, FavoriteOrganizationGetByPositionRequest request);
        /// <summary>
        /// Получение идентификаторов всех организаций, продавцов или производителей / Только для закупщиков В запрос обязательно необходимо добавить один из 2 параметров: ProducersOnly или VendorsOnly. Так же при необходимости осуществления выборки на основе позиции получателя добавим в запрос параметры Radius (Радиус выборки) и Position (Геопозиция ОТ)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        OrganizationGetIdsByPositionResponse OrganizationGetIdsByPosition(String appToken, String userToken, OrganizationGetIdsByPositionRequest request);
        /// <summary>
        ///  Получение организаций пользователя по его идентификатору
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        OrganizationGetByUserIdResponse OrganizationGetByUserId(String appToken, String userToken, OrganizationGetByUserIdRequest request);
        /// <summary>
        /// Получить информацию об организации по ее идентификатору / Только для закупщиков Поиск организации по ее идентификатору. В запрос обязательно добавить параметр Id (Идентификатор организации)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        OrganizationGetByIdResponse OrganizationGetById(String appToken, String userToken, OrganizationGetByIdRequest request);
        /// <summary>
        ///  Получение списка избранных витрин / Только для закупщиков
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        FavoriteShowcaseGetResponse FavoriteShowcaseGet(String appToken, String userToken, FavoriteShowcaseGetRequest request);
        /// <summary>
        ///  Получение списка дочерних подключений на витрины к данной ПРОВИЗИИ / Только для продавца
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ConnectedOrganizationGetChildrenResponse ConnectedOrganizationGetChildren(String appToken, String userToken, ConnectedOrganizationGetChildrenRequest request);
        /// <summary>
        ///  Получение информации об предложенных ПРОВИЗИИ товарах / Только для закупщиков В запрос обязательно добавить параметр ProvisionId (Идентификатор задачи) При необходимости получения информации только об одобренных товарах, используем параметр OnlySelected
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProvisionSuggestedProductGetByProvisionResponse ProvisionSuggestedProductGetByProvision(String appToken, String userToken, ProvisionSuggestedProductGetByProvisionRequest request);
        /// <summary>
        ///  Получение информации об предложенных ПРОВИЗИИ товарах / Только для закупщиков В запрос обязательно добавить параметр BuyerOrganizationId (Идентификатор организации владелеца задачи) При необходимости получения информации только об новых товарах, используем параметр OnlyNew При необходимости получения информации только об одобренных товарах, используем параметр OnlySelected
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProvisionSuggestedProductGetByOwnerResponse ProvisionSuggestedProductGetByOwner(String appToken, String userToken, ProvisionSuggestedProductGetByOwnerRequest request);
        /// <summary>
        /// Установка статуса товара ПРОВИЗИИ в СЕНЕ / Только для закупщиков VOID запрос. В запросе, обязательно добавить параметр Id (Идентификатор товара из ответа) Так же при необходимости установки статуса СЕНЕ нескольким товарам можно воспользоваться параметром массива Items, вложенными объектами которого является объекты с параметрами Id (Идентификатор товара из ответа)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void ProvisionSuggestedProductSetSeen(String appToken, String userToken, ProvisionSuggestedProductSetSeenRequest request);
        /// <summary>
        /// Установить статус товара в ВЫБРАННЫЙ / Только для закупщиков VOID запрос. В запросе, обязательно добавить параметр Id (Идентификатор товара из ответа) Так же при необходимости установки статуса СЕЛЕКТED нескольким товарам можно воспользоваться параметром массива Items, вложенными объектами которого является объекты с параметрами Id (Идентификатор товара из ответа)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void ProvisionSuggestedProductSetSelected(String appToken, String userToken, ProvisionSuggestedProductSetSelectedRequest request);
        /// <summary>
        /// Получить информацию об избранных товарах по региону положения / Только для закупщиков В запрос обязательно добавить параметр RegionId (Идентификатор региона)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        FavoriteProductGetByPositionResponse FavoriteProductGetByPosition(String appToken, String userToken, FavoriteProductGetByPositionRequest request);
        /// <summary>
        /// Получить информацию о товарах по региону положения / Только для закупщиков В запрос обязательно добавить параметр RegionId (Идентификатор региона). В дополнении в запросе обязательно добавить параметр Position(Геопозиция)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProductOrganizationGetByPositionResponse_OLD ProductGetByPosition(String appToken, String userToken, ProductOrganizationGetByPositionRequest_OLD request);
        /// <summary>
        /// Информация об всех предложениях по товару (ГОРОД) / Только для закупщиков В запрос, обязательно необходимо добавить параметры ProductId (Идентификатор товара) и RegionId (Идентификатор региона)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProductOrganizationGetLastPriceResponse ProductGetLastByProductOrganization(String appToken, String userToken, ProductOrganizationGetLastPriceRequest request);
        /// <summary>
        /// Информация об всех предложениях на одиночный товар по графе организация / Только для продавца и производителя В запрос, обязательно необходимо добавить параметры OrganizationId (Идентификатор организации) и ProductOrganizationId (Идентификатор товара в товародокументе)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProductOrganizationGetByOrganizationResponse ProductGetByOrganization(String appToken, String userToken, ProductOrganizationGetByOrganizationRequest request);
        /// <summary>
        /// Получить информацию о товарах по региону положения / Только для закупщиков В запрос обязательно добавить параметр RegionId (Идентификатор региона). В дополнении в запросе обязательно добавить параметр Position(Геопозиция)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProductOrganizationGetByPositionResponse ProductOrganizationGetByPosition(String appToken, String userToken, ProductOrganizationGetByPositionRequest request);
        /// <summary>
        /// Получить информацию о товарах по региону положения / Только для закупщиков В запрос обязательно добавить параметр RegionId (Идентификатор региона). В дополнении в запросе обязательно добавить параметр Position(Геопозиция)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProductOrganizationFeedGetByPositionResponse ProductOrganizationFeedGetByPosition(String appToken, String userToken, ProductOrganizationFeedGetByPositionRequest request);
        /// <summary>
        /// Информация об всех предложениях по товару (ГОРОД) / Только для закупщиков В запрос, обязательно необходимо добавить параметры ProductId (Идентификатор товара) и RegionId (Идентификатор региона)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProductAggregationGetLastByProductOrganizationResponse ProductAggregationGetLastByProductOrganization(String appToken, String userToken, ProductAggregationGetLastByProductOrganizationRequest request);
        /// <summary>
        /// Получить информацию о товарах по региону положения / Только для закупщиков В запрос обязательно добавить параметр RegionId (Идентификатор региона). В дополнении в запросе обязательно добавить параметр Position(Геопозиция)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProductAggregationGetByPositionResponse ProductAggregationGetByPosition(String appToken, String userToken, ProductAggregationGetByPositionRequest request);
        /// <summary>
        /// Получить список задач закупщика / Только для закупщиков В запросе не нужно указывать ничего, кроме токенов. В запросе можно сделать регулирование статусов, установка параметра ProvisionStatus (1 - Новые, 2 - Отправленные, 4 - Завершенные).
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProvisionGetResponse ProvisionGet(String appToken, String userToken, ProvisionGetRequest request);
        /// <summary>
        /// Получить информацию об задаче по ее идентификатору / Только для закупщиков В запросе необходимо указывать только параметр ProvisionId (Идентификатор задачи)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProvisionGetByIdResponse ProvisionGetById(String appToken, String userToken, ProvisionGetByIdRequest request);
        /// <summary>
        /// Создать задачу в контексте закупщика / Только для закупщиков В запрос обязательно добавить параметр Positions (Массив позиций)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        ProvisionCreateResponse ProvisionCreate(String appToken, String userToken, ProvisionCreateRequest request);
        /// <summary>
        /// Изменение задачи / Только для закупщиков VOID запрос В запрос в обязательном порядке необходимо добавить параметр Id (Идентификатор задачи)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void ProvisionModify(String appToken, String userToken, ProvisionModifyRequest request);
        /// <summary>
        /// Удалить задачу / Только для закупщиков VOID запрос В запрос в обязательном порядке необходимо добавить параметр Id (Идентификатор задачи)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void ProvisionRemove(String appToken, String userToken, ProvisionRemoveRequest request);
        /// <summary>
        /// Архивировать задачу / Только для закупщиков VOID запрос В запрос в обязательном порядке необходимо добавить параметр Id (Идентификатор задачи)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void ProvisionArchive(String appToken, String userToken, ProvisionArchiveRequest request);
        /// <summary>
        /// Разаархивировать задачу / Только для закупщиков VOID запрос В запрос в обязательном порядке необходимо добавить параметр Id (Идентификатор задачи)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void ProvisionUnarchive(String appToken, String userToken, ProvisionUnarchiveRequest request);
        /// <summary>
        ///  Создание позиции
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        PositionCreateResponce PositionCreate(String appToken, String userToken, PositionCreateRequest request);
        /// <summary>
        /// Удалить покупку / Только для закупщиков VOID запрос В запрос в обязательном порядке необходимо добавить параметр Id (Идентификатор покупки)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        void PurchaseRemove(String appToken, String userToken, PurchaseRemoveRequest request);
        /// <summary>
        /// Информация о ПОКУПКЕ по идентификатору / Только для закупщиков В запрос в обязательном порядке необходимо добавить параметр Id (Идентификатор покупки) - Только покупки, которые были созданы закупщиком или ему назначены продавцом.
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        PurchaseGetByIdResponse PurchaseGetById(String appToken, String userToken, PurchaseGetByIdRequest request);
        /// <summary>
        /// Получение покупок / Только для закупщиков В запросе обязательно необходимо указать параметр с категорией ДОКУМЕНТА (В поле ProductOrganizationDocumentStatus) Например: 5 (Обсуждение закупщиком)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        PurchaseGetResponse PurchaseGet(String appToken, String userToken, PurchaseGetRequest request);
        /// <summary>
        /// Получение возможных исходящих вложений покупки / Только для закупщиков В запрос обязательно необходимо добавить параметр PurchaseId (Идентификатор задачи)
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        PurchaseAttachmentGetResponse PurchaseAttachmentGet(String appToken, String userToken, PurchaseAttachmentGetRequest request);
        /// <summary>
        /// Получить полный список трат / Только для закупщиков В запрос не нужно ничего добавлять, кроме токенов
        /// </summary>
        /// <param name="appToken"></param>
        /// <param name="userToken"></param>
        /// <param name="request"></param>
        CostGetResponse CostGet(String appToken, String userToken, CostGetRequest request);
    }
}
