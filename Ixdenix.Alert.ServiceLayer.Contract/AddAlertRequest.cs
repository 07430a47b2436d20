/*
 * Wraps one alert in a serializable request message for adding it.
 */
using Ixdenix.Alert.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Alert.ServiceLayer.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AddAlertRequest
    {
        /// <summary>
        /// Without this attribute the alert would not be serialized.
        /// </summary>
        [DataMember]
        public AlertData Alert { get; set; }
    }
}
