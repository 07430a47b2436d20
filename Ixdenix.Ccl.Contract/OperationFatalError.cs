/*
 * Has the same code and message shape as OperationError but is a separate contract type, so it
 * serializes under its own name.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Ccl.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OperationFatalError
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
