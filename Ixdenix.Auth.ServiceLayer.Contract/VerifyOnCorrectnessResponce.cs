/*
 * Response contract with a verdict and a message for the login and for the password. Each bool?
 * has three states, so null stays apart from true and false, for example when a part was not
 * checked.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class VerifyOnCorrectnessResponce
    {
        [DataMember]
        public bool? IsLoginAccepted { get; set; }

        [DataMember]
        public string IsLoginAcceptedMsg { get; set; }

        [DataMember]
        public bool? IsPasswordAccepted { get; set; }

        [DataMember]
        public string IsPasswordAcceptedMsg { get; set; }
    }
}
