/*
 * Defines the order messages. Creation returns the new PurchaseId. A lookup by that id returns an
 * OrderContract pairing a PurchaseContract with the buyer's OwnerContract. A list query over an
 * organization and a date range returns bare PurchaseContracts without buyer data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderContract
    {
        [DataMember]
        public PurchaseContract Purchase { get; set; }

        [DataMember]
        public OwnerContract Buyer { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderCreateRequest
    {
        [DataMember]
        public PurchaseCreateContract Purchase { get; set; }

        /// <summary>
        /// Costs are sent beside the purchase rather than inside PurchaseCreateContract; a null
        /// list and an empty list deserialize differently.
        /// </summary>
        [DataMember]
        public List<CostBaseData> Costs { get; set; }

        [DataMember]
        public string NotificationHeader { get; set; }

        [DataMember]
        public string NotificationBody { get; set; }

        [DataMember]
        public Guid? OrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderCreateResponse
    {
        [DataMember]
        public Guid? PurchaseId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderGetByIdRequest
    {
        [DataMember]
        public Guid? PurchaseId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderGetByIdResponse
    {
        [DataMember]
        public OrderContract Result { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderGetListRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }

        /// <summary>
        /// DateFrom and DateTo are non-nullable, so an omitted bound deserializes as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime DateFrom { get; set; }

        [DataMember]
        public DateTime DateTo { get; set; }

        [DataMember]
        public PurchaseGetOrderBy OrderBy { get; set; }


        /// <summary>
        /// StartIndex and EndIndex are long?, so unlike the date range, omitted bounds stay null
        /// and can be told apart from an explicit 0.
        /// </summary>
        [DataMember]
        public long? StartIndex { get; set; }


        [DataMember]
        public long? EndIndex { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrderGetListResponse
    {
        [DataMember]
        public List<PurchaseContract> Result { get; set; }
    }
}
