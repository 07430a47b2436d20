/*
 * Request contract carrying two optional filters, an organization id and a publish state,
 * serialized by the data contract serializer under the shared Ixdenix.DataContract namespace.
 */
#region Using

using System;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectedOrganizationGetChildrenRequest
    {
        #region Properties

        [DataMember]
        public Guid? OrganizationId { get; set; }
        [DataMember]
        public OrganizationPublishStateBaseData? PublishStateId { get; set; }

        #endregion
    }
}
