/*
 * Request pairing an Owner with a PurposeIdOverrideBaseData; GetByPurposeOverrideResponse returns
 * a single PurposeBaseData as Result.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetByPurposeOverrideRequest
    {
        [DataMember]
        public Owner Owner { get; set; }

        [DataMember]
        public PurposeIdOverrideBaseData PurposeOverride { get; set; }

    }
}
