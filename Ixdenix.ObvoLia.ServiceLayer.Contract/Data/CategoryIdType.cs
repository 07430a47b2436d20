/*
 * Serializable enum marking whether a category id is user-defined or an UNSPSC code.
 */
namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "Ixdenix.DataContract")]
    public enum CategoryIdType
    {
        /// <summary>
        /// Values start at 1, so the default zero matches no member.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UNSPSC = 2
    }
}
