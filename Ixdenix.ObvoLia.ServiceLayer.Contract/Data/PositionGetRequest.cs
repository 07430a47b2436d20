/*
 * Holds a single nullable PositionTypeBaseData as TypeId; its explicit Order of 1 fixes the
 * element's position.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PositionGetRequest
    {
        [DataMember(Order = 1)]
        public PositionTypeBaseData? TypeId { get; set; }
    }
}
