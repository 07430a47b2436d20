/*
 * Request with a text Query and an int range StartFrom to EndWith. Unlike the by-position request
 * it has no city or coordinates, and both bounds default to 0.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationGetRequest
    {
        [DataMember]
        public String Query { get; set; }

        [DataMember]
        public int StartFrom { get; set; }

        [DataMember]
        public int EndWith { get; set; }
    }
}
