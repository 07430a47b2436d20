/*
 * Response returning one PurposeBaseData as Result, answering the owner and override pair sent in
 * GetByPurposeOverrideRequest.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.Auth.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetByPurposeOverrideResponse
    {
        [DataMember]
        public PurposeBaseData Result { get; set; }

    }
}
