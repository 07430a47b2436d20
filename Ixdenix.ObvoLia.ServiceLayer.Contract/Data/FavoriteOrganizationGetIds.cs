/*
 * The request takes a Query string with int StartFrom and EndWith bounds, and the response returns
 * organizations as a list of nullable Guids rather than full entities.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationGetIdsRequest
    {
        [DataMember]
        public string Query { get; set; }
        /// <summary>
        /// Plain int, so if omitted it deserializes as 0, which cannot be told apart from an
        /// explicit zero.
        /// </summary>
        [DataMember]
        public int StartFrom { get; set; }
        [DataMember]
        public int EndWith { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteOrganizationGetIdsResponse
    {
        [DataMember]
        public List<Guid?> Organizations { get; set; }
    }
}
