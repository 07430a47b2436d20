/*
 * Error report for a transmission: a list of entries, each pairing an error message with related
 * values and XPath strings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class TransmitionError
    {
        [DataMember(Order = 1)]
        public List<TransmitionErrorInfo> Errors { get; set; }
    }


    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class TransmitionErrorInfo
    {
        [DataMember(Order = 1)]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Elements are typed as object, so DataContractSerializer needs any non-primitive element
        /// type declared as a known type.
        /// </summary>
        [DataMember(Order=2)]
        public List<object> Values { get; set; }

        [DataMember(Order = 3)]
        public List<string> XPaths { get; set; }
    }
}
