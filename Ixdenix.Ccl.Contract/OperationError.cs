/*
 * A serializable code and message pair describing an error; both strings stay null unless set.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Ccl.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OperationError
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
