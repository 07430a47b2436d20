/*
 * Wraps a single value of type T in a serializable data contract.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Ccl.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class DataWithCount<T>
    {
        [DataMember]
        public T Data { get; set; }
    }
}
