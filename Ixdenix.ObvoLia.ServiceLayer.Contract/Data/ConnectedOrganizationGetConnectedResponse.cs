/*
 * Response contract with the same shape as the children response: a list of OrganizationContract
 * entries, null when the member is missing on deserialization.
 */
#region Using

using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectedOrganizationGetConnectedResponse
    {
        #region Properties

        [DataMember]
        public List<OrganizationContract> Organizations { get; set; }

        #endregion
    }
}
