/*
 * Carries three values of independently chosen types as one data contract, with each member
 * serialized under the shared namespace.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Ccl.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class Class3Fields<F1, F2, F3>
    {
        [DataMember]
        public F1 Field1 { get; set; }

        [DataMember]
        public F2 Field2 { get; set; }

        [DataMember]
        public F3 Field3 { get; set; }
    }
}
