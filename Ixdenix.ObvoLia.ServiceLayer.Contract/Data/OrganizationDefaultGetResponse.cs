/*
 * Response returning a single OrganizationContract as Result, the same shape as
 * OrganizationGetByIdOwnerIdResponse.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationDefaultGetResponse
    {
        [DataMember]
        public OrganizationContract Result { get; set; }
    }
}
