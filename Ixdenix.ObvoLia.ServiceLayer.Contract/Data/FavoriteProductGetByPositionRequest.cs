/*
 * Request with a text Query and a range whose bounds are nullable long values, unlike the int
 * bounds in the organization requests, so null differs from zero.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteProductGetByPositionRequest
    {
        [DataMember]
        public String Query { get; set; }

        [DataMember]
        public long? StartFrom { get; set; }

        [DataMember]
        public long? EndWith { get; set; }
    }
}
