/*
 * Response returning a List of nullable Guid values, so single entries as well as the list itself
 * may be null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class FavoriteProductGetByPositionResponse
    {
        [DataMember]
        public List<Guid?> ProductOrganizationIds { get; set; }
    }
}
