/*
 * Pairs two values of independent types in one serializable data contract under the shared
 * namespace.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Ccl.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class Class2Fields<F1, F2>
    {
        [DataMember]
        public F1 Field1 { get; set; }

        [DataMember]
        public F2 Field2 { get; set; }
    }
}
