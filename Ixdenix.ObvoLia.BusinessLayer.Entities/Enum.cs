/*
 * Declares the numeric codes used for delivery times, organizations, products, purchases, owners,
 * transactions and units, plus one factory interface for empty organization contracts. Enums
 * marked with DataContract and EnumMember can cross a serialization boundary under the
 * "Ixdenix.DataContract" namespace, while the rest are used only in-process. Most enums start at
 * 1, so a field left at its default value of 0 holds no named member.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    /// <summary>
    /// DataContractSerializer writes these members by name, not number, so renaming a member
    /// changes the serialized form even if its number stays the same.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum DeliveryPreferenceTypeBaseData
    {
        [EnumMember]
        Morning = 1,
        [EnumMember]
        Afternoon = 2,
        [EnumMember]
        Evening = 3,
        [EnumMember]
        Night = 4
    }

    /// <summary>
    /// CreateEmpty is the only member, so an implementation just has to hand back a fresh
    /// OrganizationContract without the caller naming a concrete type.
    /// </summary>
    public interface IOrganizationFactory
    {
        OrganizationContract CreateEmpty();
    }

    /// <summary>
    /// No member is 0, so an uninitialized field of this type holds 0, and Enum.IsDefined reports
    /// false for it.
    /// </summary>
    public enum ObjectWeightStatusTypeBaseData
    {
        Enabled = 1,
        Disabled = 2
    }

    public enum OpGroupTypeBaseData
    {
        DefaultOutput = 1,
        DefaultInput = 2,
        Output = 3,
        Input = 4,
        Private = 5
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum OrganizationPublishStateBaseData
    {
        [EnumMember]
        Enabled = 1,
        [EnumMember]
        Disabled = 2
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum OrganizationTypeBaseData
    {
        [EnumMember]
        Shop = 1,
        [EnumMember]
        Showcase = 2,
        [EnumMember]
        Catalog = 3
    }

    public enum OwnerHierarchyType
    {
        Parent = 1,
        Child = 2
    }

    public enum OwnerOriginType
    {
        Global = 1,
        Case = 2,
        User = 3,
        Null = 4,
        Shop = 5
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum PaymentMethod
    {
        [EnumMember]
        CreditCard = 1,
        [EnumMember]
        BankTransfer = 2
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum PositionTypeBaseData
    {
        [EnumMember]
        UserSelected = 1,
        [EnumMember]
        Identified = 2,
        [EnumMember]
        PURCHASE = 3,
        [EnumMember]
        Owner = 4
    }

    /// <summary>
    /// Local sits at 1001, apart from the standard codes 1 to 3. Casting 4 to this type gives an
    /// undefined value, not an error.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum ProductIdenTypeBaseData
    {
        /// <summary>
        /// European number of product
        /// </summary>
        [EnumMember]
        EAN = 1,
        /// <summary>
        /// Universal Product Code in north America
        /// </summary>
        [EnumMember]
        UPC = 2,
        /// <summary>
        /// International Standard Book Number
        /// </summary>
        [EnumMember]
        ISBN = 3,
        /// <summary>
        /// This is a local identification type.
        /// </summary>
        [EnumMember]
        Local = 1001
    }

    public enum ProductPhotoTypeBaseData
    {
        Primary = 1,
        Secondary = 2
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum ProductPublishStateBaseData
    {
        [EnumMember]
        Enabled = 1,
        [EnumMember]
        Disabled = 2
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum ProvisionType
    {
        [EnumMember]
        ActiveProvision = 1,

        [EnumMember]
        DisableProvision = 2,

        [EnumMember]
        SearchProduct = 3,

        [EnumMember]
        Offer = 4,

        [EnumMember]
        ProductOfTheWeek = 5
    }

    /// <summary>
    /// This is the only ordering enum that starts at 0, so an unset value means ByPurchaseId.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum PurchaseGetOrderBy
    {
        [EnumMember]
        ByPurchaseId = 0,
        [EnumMember]
        ByPurchaseIdDesc = 1,
        [EnumMember]
        ByPurchaseDateAscPurchaseIdAsc = 2,
        [EnumMember]
        ByPurchaseDateDescPurchaseIdAsc = 3,
        [EnumMember]
        ByPurchaseDateDescPurchaseIdDesc = 4,
        [EnumMember]
        DATE = 5
    }

    public enum PurchaseStateType
    {
        Requested = 1,
        Confirmed = 2,
        Rejected = 3,
        Done = 4
    }

    public enum PurposeBaseDataType
    {
        Global = 0,
        Owner = 1
    }

    /// <summary>
    /// Undefined is -1, not 0, so default(PurposeType) is 0 and matches no member, not Undefined.
    /// </summary>
    public enum PurposeType
    {
        Undefined = -1,
        Minus = 1,
        Plus = 2,
        Default = 3,
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum SenderObjectType
    {
        [EnumMember]
        Organization = 1
    }

    public enum ServiceBaseData
    {
        Pack1 = 1,
        Pack2 = 2
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum SuggestedProductRelationType
    {
        [EnumMember]
        Product = 1,
        [EnumMember]
        Organization = 2
    }

    /// <summary>
    /// The declaration order is not the numeric order. Ready is listed first but is 4, so
    /// Enum.GetValues and any numeric sort give Started, Canceled, Complited, Ready.
    /// </summary>
    public enum TransactionStatusBaseData
    {
        Ready = 4,
        Started = 1,
        Canceled = 2,
        Complited = 3
    }

    /// <summary>
    /// The currencies start at 1000, so any value of 1000 or more is a currency and any value from
    /// 1 to 5 is a measure.
    /// </summary>
    public enum UnitOfMeasureType
    {
        Gr = 1,
        K = 2,
        M = 3,
        U = 4,
        Percent = 5,

        Euro = 1000,
        Usd = 1001
    }

    /// <summary>
    /// The numbers rise with the length of the period, so comparing values orders Day &lt; Week
    /// &lt; Month &lt; Year.
    /// </summary>
    public enum UnitTypeBaseData
    {
        /// <summary>
        /// Day
        /// </summary>
        Day = 1,
        /// <summary>
        /// Week
        /// </summary>
        Week = 2,
        /// <summary>
        /// Month
        /// </summary>
        Month = 3,
        /// <summary>
        /// Year
        /// </summary>
        Year = 4
    }
}
