/*
 * Data contract enum marking an address as the default for shipping or for billing.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum AddressTypeBaseData : int
    {
        [EnumMember]
        DefaultShipping = 1,
        [EnumMember]
        DefaultBilling = 2
    }
}
