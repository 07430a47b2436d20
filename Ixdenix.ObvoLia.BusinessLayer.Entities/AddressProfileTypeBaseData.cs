/*
 * Data contract enum with two address profile kinds, private or company, at fixed integers.
 */
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum AddressProfileTypeBaseData : int
    {
        [EnumMember]
        Private = 1,
        [EnumMember]
        Company = 2
    }
}
