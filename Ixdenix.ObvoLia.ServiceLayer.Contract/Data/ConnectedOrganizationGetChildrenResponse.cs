/*
 * Response contract returning a list of OrganizationContract entries. The list has no initializer,
 * so a deserialized instance holds null when the member is absent from the message.
 */
#region Using

using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectedOrganizationGetChildrenResponse
    {
        #region Properties

        [DataMember]
        public List<OrganizationContract> Organizations { get; set; }

        #endregion
    }
}
