/*
 * The request takes a Query, City, optional Lat and Lng, and int paging bounds, and the response
 * lists nullable organization ids. The request has the members of the favorites id query plus
 * City, Lat and Lng.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetIdsByPositionRequest
    {
        [DataMember]
        public string Query { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public decimal? Lat { get; set; }
        [DataMember]
        public decimal? Lng { get; set; }
        /// <summary>
        /// The int bounds default to 0 when omitted, whereas Lat and Lng fall back to null.
        /// </summary>
        [DataMember]
        public int StartFrom { get; set; }
        [DataMember]
        public int EndWith { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetIdsByPositionResponse
    {
        [DataMember]
        public List<Guid?> Organizations { get; set; }
    }
}
