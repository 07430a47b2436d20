/*
 * Unit of measure with its symbol and description, keyed by a UnitOfMeasureType value rather than
 * a Guid.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class UnitOfMeasureBaseData
    {
        [DataMember]
        public UnitOfMeasureType? Id { get; set; }

        [DataMember]
        public string Symbol { get; set; }

        [DataMember]
        public string Desc { get; set; }
    }
}
