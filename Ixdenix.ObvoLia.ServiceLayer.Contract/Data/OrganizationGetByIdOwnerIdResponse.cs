/*
 * Response returning one OrganizationContract as Result, matching OrganizationDefaultGetResponse
 * in shape.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationGetByIdOwnerIdResponse
    {
        [DataMember]
        public OrganizationContract Result { get; set; }
    }
}
