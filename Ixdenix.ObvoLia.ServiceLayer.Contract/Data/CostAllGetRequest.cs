/*
 * Request body carrying an organization filter, a cost-type value and a date range.
 * DataContractSerializer maps each DataMember by name, so a DateTo left unset arrives as
 * DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostAllGetRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }

        [DataMember]
        public CostTypeBaseData CostTypeId { get; set; }

        [DataMember]
        public DateTime DateFrom { get; set; }

        [DataMember]
        public DateTime DateTo { get; set; }
    }
}
