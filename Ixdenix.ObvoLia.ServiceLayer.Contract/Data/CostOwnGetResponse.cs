/*
 * Response shaped exactly like CostInheritedGetResponse, returning an ExtendedBaseDataWithCount in
 * its single Result member.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostOwnGetResponse
    {
        [DataMember]
        public ExtendedBaseDataWithCount Result { get; set; }

    }
}
