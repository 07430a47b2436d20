/*
 * Pairs a CostBaseData with a PurposeBaseData in one serialized message; both members are
 * optional, so either can arrive null if omitted.
 */
using System.Runtime.Serialization;

using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ConnectToPurposeRequest
    {
        [DataMember]
        public CostBaseData Cost { get; set; }

        [DataMember]
        public PurposeBaseData Purpose { get; set; }
    }
}
