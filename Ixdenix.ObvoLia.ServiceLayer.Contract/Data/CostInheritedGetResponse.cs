/*
 * Response returning an ExtendedBaseDataWithCount, which pairs a BaseDataWithCount with a
 * ProductItem list, as Result.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostInheritedGetResponse
    {
        [DataMember]
        public ExtendedBaseDataWithCount Result { get; set; }

    }
}
