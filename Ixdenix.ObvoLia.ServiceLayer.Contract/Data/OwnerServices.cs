/*
 * Declares the serializable request and response shapes for owners and organizations: credentials
 * and consent flags, external access tokens, names, coordinates, owner and op group objects,
 * paging bounds and report filters. Types sit in regions named after an operation, some holding
 * only a request or only a response, and each response has exactly one member: a Result, an
 * Organizations collection or a Token. Every type except OwnerBaseDataDefValues carries
 * DataContract with the Ixdenix.DataContract namespace, and no DataMember sets Name or Order, so
 * wire names follow the C# names and members are written alphabetically. Renaming a class or
 * property changes what clients send and read.
 */
using Ixdenix.Ccl.Contract;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.BusinessLayer;
using System;
using System.Collections.Generic;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    #region OwnerGetById

    /// <summary>
    /// OwnerId is nullable, so a request that leaves it out deserializes with null, which a
    /// receiver can tell apart from an explicit Guid.Empty.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetByIdRequest
    {
        [DataMember()]
        public Guid? OwnerId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetByIdResponse
    {
        [DataMember()]
        public Owner Result { get; set; }
    }
    #endregion

    #region OwnerGet

    /// <summary>
    /// Stands in its region without a request type and carries the same single Owner Result as
    /// OwnerGetByIdResponse.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetResponse
    {
        [DataMember()]
        public Owner Result { get; set; }
    }
    #endregion

    #region OwnerCreateCustomer

    /// <summary>
    /// Plain holder of two op group values and one purpose value; it has no DataContract or
    /// DataMember attributes, so unlike every other type in this file it is not marked for the
    /// Ixdenix.DataContract namespace.
    /// </summary>
    public class OwnerBaseDataDefValues
    {
        public OpGroupBaseData OpGroupCreateDef { get; set; }
        public OpGroupBaseData OpGroupInputDef { get; set; }

        public PurposeBaseData PurposeDef { get; set; }
    }

    /// <summary>
    /// With no Order set, members go on the wire alphabetically, AcceptPersonalData, Email,
    /// Password, SubscribeToNewsletter, not in the order they are declared here.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerCreateCustomerRequest
    {

        // Owner data:
        [DataMember()]
        public string Email { get; set; }

        [DataMember()]
        public string Password { get; set; }


        // Personalia:
        [DataMember()]
        public bool AcceptPersonalData { get; set; }

        /// <summary>
        /// Both flags are plain bool, so a flag left out of the request deserializes as false and
        /// cannot be told apart from one sent as false.
        /// </summary>
        [DataMember()]
        public bool SubscribeToNewsletter { get; set; }

    }
    #endregion

    #region OwnerCreateShop

    /// <summary>
    /// Has the same four members and wire layout as OwnerCreateCustomerRequest but its own contract
    /// name, so the two stay distinct on the wire and a change to one does not carry over to the
    /// other.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerCreateShopRequest
    {
        [DataMember()]
        public string Email { get; set; }

        [DataMember()]
        public string Password { get; set; }

        [DataMember()]
        public bool AcceptPersonalData { get; set; }

        [DataMember()]
        public bool SubscribeToNewsletter { get; set; }
    }
    #endregion

    #region OwnerCreateCustomerByExternalAccess

    /// <summary>
    /// AliasTypeId is not nullable, so if omitted it deserializes to default(AvailableLoginMethods)
    /// rather than null. Alphabetical wire order here is AcceptPersonalData, AliasTypeId, Email,
    /// ExternalAccessToken, ExternalUserId, SubscribeToNewsletter.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerCreateCustomerByExternalProviderRequest
    {
        [DataMember()]
        public AvailableLoginMethods AliasTypeId { get; set; }

        [DataMember()]
        public string ExternalAccessToken { get; set; }

        [DataMember()]
        public bool AcceptPersonalData { get; set; }

        [DataMember()]
        public bool SubscribeToNewsletter { get; set; }

        [DataMember()]
        public string ExternalUserId { get; set; }

        [DataMember()]
        public string Email { get; set; }
    }

    #endregion

    #region OwnerUpdateCustomer

    /// <summary>
    /// All three members are strings, so deserialization accepts any text for CultureId, including
    /// null or a value that is not a culture name.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerUpdateCustomerRequest
    {
        [DataMember()]
        public string CultureId { get; set; }

        [DataMember()]
        public string Name { get; set; }

        [DataMember()]
        public string Surname { get; set; }
    }
    #endregion

    #region OwnerUpdatePosition
    /// <summary>
    /// Same Lat and Lng pair as NotificationCheckNewRequest but without Order; alphabetical
    /// ordering happens to put Lat before Lng here too.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerUpdatePositionRequest
    {
        [DataMember()]
        public decimal? Lat { get; set; }

        [DataMember()]
        public decimal? Lng { get; set; }
    }
    #endregion

    #region OwnerConnectByPublicCode

    /// <summary>
    /// Sends whole Owner and OpGroupBaseData objects rather than ids; the member name Opgroup, with
    /// a lower-case g, is exactly the name used on the wire.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerConnectByPublicCodeRequest
    {
        [DataMember()]
        public Owner Owner { get; set; }

        [DataMember()]
        public OpGroupBaseData Opgroup { get; set; }
    }
    #endregion

    #region OwnersConnectedGet
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnersConnectedGetRequest
    {
        [DataMember()]
        public OpGroupBaseData Opgroup { get; set; }
    }

    /// <summary>
    /// Result is an array, and a null Result and an empty array serialize differently, so a
    /// receiver can get either.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnersConnectedGetResponse
    {
        [DataMember()]
        public Owner[] Result { get; set; }
    }
    #endregion

    #region OwnersDisconnectAll
    /// <summary>
    /// Only a request type exists in this region, and the op group is its sole input.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnersDisconnectAllRequest
    {
        [DataMember()]
        public OpGroupBaseData Opgroup { get; set; }
    }
    #endregion

    #region OwnersConnectedToDefaultCreateOpGroupsGet
    /// <summary>
    /// Keyed by a whole Owner; its response returns an Owner array in the same shape as
    /// OwnersConnectedGetResponse.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnersConnectedToDefaultCreateOpGroupsGetRequest
    {
        [DataMember()]
        public Owner Owner { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnersConnectedToDefaultCreateOpGroupsGetResponse
    {
        [DataMember()]
        public Owner[] Result { get; set; }
    }
    #endregion

    #region OwnerDisconnectConnectedAll

    /// <summary>
    /// The region name differs from the class name; the contract name on the wire comes from the
    /// class, OwnerDisconnectRequest.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerDisconnectRequest
    {
        [DataMember()]
        public Owner Owner { get; set; }
    }
    #endregion

    #region OwnerGetByEmail

    /// <summary>
    /// The input is a whole Owner object, not a separate email string.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetByEmailRequest
    {
        [DataMember()]
        public Owner Owner { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetByEmailResponse
    {
        [DataMember()]
        public Owner Result { get; set; }
    }
    #endregion

    #region OwnerGetAllParentOwners
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetAllParentOwnersRequest
    {
        /// <summary>
        /// Nullable, so a request may leave the purpose type out and it arrives as null.
        /// </summary>
        [DataMember()]
        public PurposeType? PurposeTypeId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerGetAllParentOwnersResponse
    {
        /// <summary>
        /// Elements are Class2Fields instances closed over PurposeFilterType and string; the list
        /// itself may be null or empty.
        /// </summary>
        [DataMember()]
        public List<Class2Fields<PurposeFilterType, string>> Result { get; set; }
    }
    #endregion

    #region General Organizaton Services ==============================

    #region OrganizationGetByOwner

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByOwnerRequest
    {
        /// <summary>
        /// Every member is nullable, so any of them can be omitted; alphabetically they serialize
        /// as EndWith, OrganizationTypeId, StartFrom, TotalCount.
        /// </summary>
        [DataMember()]
        public OrganizationTypeBaseData? OrganizationTypeId { get; set; }

        [DataMember()]
        public long? StartFrom { get; set; }

        [DataMember()]
        public long? EndWith { get; set; }

        [DataMember()]
        public long? TotalCount { get; set; }
    }

    /// <summary>
    /// The response name does not mirror the request name; clients see OrganizationGetOwnerResponse
    /// because the class name is the contract name.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetOwnerResponse
    {
        [DataMember()]
        public List<OrganizationContract> Organizations { get; set; }
    }
    #endregion

    #region OrganizationGetByOverride
    /// <summary>
    /// Pairs an optional owner id with a free-text OverrideId; its response returns an
    /// OrganizationEntity, not the OrganizationContract used by most organization responses here.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByOverrideRequest
    {
        [DataMember()]
        public Guid? OwnerId { get; set; }

        [DataMember()]
        public string OverrideId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByOverrideResponse
    {
        [DataMember()]
        public OrganizationEntity Result { get; set; }
    }
    #endregion

    #region OrganizationGetByParent
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByParentRequest
    {
        [DataMember()]
        public Guid? OrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByParentResponse
    {
        [DataMember()]
        public List<OrganizationContract> Organizations { get; set; }
    }
    #endregion

    #region OrganizationModify
    /// <summary>
    /// Sends a whole OrganizationContract; no response type sits in this region.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationModifyRequest
    {
        [DataMember()]
        public OrganizationContract Organization { get; set; }
    }
    #endregion

    #region OrganizationGetByPublicId
    /// <summary>
    /// PublicId is a string, so any text, including null, passes deserialization.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByPublicIdRequest
    {
        [DataMember()]
        public string PublicId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByPublicIdResponse
    {
        [DataMember()]
        public OrganizationEntity Result { get; set; }
    }
    #endregion

    #region Organization Use =====================================

    #region OrganizationGetUsageByOwner
    /// <summary>
    /// Uses an array where the other organization responses use List; an array and a List of the
    /// same element type produce the same collection shape in serialized data.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetUsageByOwnerResponse
    {
        [DataMember()]
        public OrganizationEntity[] Organizations { get; set; }
    }
    #endregion

    #region OrganizationGetByPosition_OLD
    /// <summary>
    /// StartFrom and EndWith are non-nullable int here, unlike the nullable long bounds of
    /// OrganizationGetByOwnerRequest, so an omitted bound deserializes as 0 and looks the same as
    /// an explicit 0.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByPositionRequest
    {
        [DataMember()]
        public string Query { get; set; }

        [DataMember()]
        public string City { get; set; }

        [DataMember()]
        public decimal? Lat { get; set; }

        [DataMember()]
        public decimal? Lng { get; set; }

        [DataMember()]
        public int StartFrom { get; set; }

        [DataMember()]
        public int EndWith { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByPositionResponse
    {
        [DataMember()]
        public List<OrganizationContract> Organizations { get; set; }
    }
    #endregion

    #region OrganizationGetByUserId

    /// <summary>
    /// OrganizationAppUserId is a non-nullable Guid, so an omitted value arrives as Guid.Empty.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByUserIdRequest
    {
        [DataMember()]
        public Guid OrganizationAppUserId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByUserIdResponse
    {
        [DataMember()]
        public OrganizationContract Result { get; set; }
    }
    #endregion
    #endregion

    #endregion

    #region OwnerCreateSenderExpressByExternalProvider

    /// <summary>
    /// Has the same six members as OwnerCreateCustomerByExternalProviderRequest under a separate
    /// contract name, so the two can diverge without affecting each other's wire format.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerCreateSenderExpressByExternalProviderRequest
    {
        [DataMember()]
        public AvailableLoginMethods AliasTypeId { get; set; }

        [DataMember()]
        public string ExternalAccessToken { get; set; }

        [DataMember()]
        public bool AcceptPersonalData { get; set; }

        [DataMember()]
        public bool SubscribeToNewsletter { get; set; }

        [DataMember()]
        public string ExternalUserId { get; set; }

        [DataMember()]
        public string Email { get; set; }
    }

    #endregion

    #region OwnerCreateHiddenCustomer

    /// <summary>
    /// Returns only an AuthToken and has no request type beside it in its region.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerCreateHiddenCustomerResponse
    {
        [DataMember()]
        public AuthToken Token { get; set; }
    }

    #endregion

   #region OwnerDeleteCustomer

    /// <summary>
    /// The only input is a password string.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerDeleteCustomerRequest
    {
        [DataMember()]
        public string Password { get; set; }
    }

    #endregion

   #region OwnerCostPlanReport
    /// <summary>
    /// Wraps a single PurchaseBaseData value.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerCostPlanReportRequest
    {
        [DataMember()]
        public PurchaseBaseData Purchase { get; set; }
    }
    #endregion

    #region OwnerCommonReport
    /// <summary>
    /// DateFrom and DateTo are non-nullable DateTime, so each deserializes as DateTime.MinValue if
    /// omitted. Alphabetical wire order is CostTypeId, DateFrom, DateTo, GetOnlyDetails,
    /// OrganizationId, PurposeTypeId, ReportType.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerCommonReportRequest
    {
        [DataMember()]
        public Guid? OrganizationId { get; set; }

        [DataMember()]
        public PurposeType? PurposeTypeId { get; set; }

        [DataMember()]
        public CostTypeBaseData CostTypeId { get; set; }

        [DataMember()]
        public DateTime DateFrom { get; set; }

        [DataMember()]
        public DateTime DateTo { get; set; }

        /// <summary>
        /// ReportType is typed bool, so only true or false can be sent, and false when it is
        /// omitted.
        /// </summary>
        [DataMember()]
        public bool ReportType { get; set; }

        [DataMember()]
        public bool GetOnlyDetails { get; set; }
    }
    #endregion
}
