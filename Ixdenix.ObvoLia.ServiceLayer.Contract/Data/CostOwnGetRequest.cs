/*
 * Request whose members match CostInheritedGetRequest member for member, so both produce the same
 * element names apart from the root type name.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostOwnGetRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }

        [DataMember]
        public CostTypeBaseData CostTypeId { get; set; }

        /// <summary>
        /// DateFrom and DateTo are not nullable, so an omitted value arrives as DateTime.MinValue
        /// rather than null.
        /// </summary>
        [DataMember]
        public DateTime DateFrom { get; set; }

        [DataMember]
        public DateTime DateTo { get; set; }

        [DataMember]
        public long? StartIndex { get; set; }

        [DataMember]
        public long? EndIndex { get; set; }

        [DataMember]
        public long? TotalCount { get; set; }
    }
}
