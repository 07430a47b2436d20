/*
 * Response returning a List of CostBaseData as Result; a null list and an empty list serialize
 * differently.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class CostGetResponse
    {
        [DataMember]
        public List<CostBaseData> Result { get; set; }
    }
}
