/*
 * Request contract holding one optional organization id; a null value is serialized as a nil
 * element rather than being omitted.
 */
#region Using

using System;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectedOrganizationGetConnectedRequest
    {
        #region Properties

        [DataMember]
        public Guid? OrganizationId { get; set; }

        #endregion
    }
}
