/*
 * Defines the RegistrationStatus values and a response that carries one of them under the
 * Ixdenix.DataContract namespace.
 */
using Ixdenix.Auth.BusinessLayer.Entities;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.ServiceLayer.Contract
{
    /// <summary>
    /// The numeric values are explicit, but EnumMember without a Value serializes each member by
    /// its name, so renaming a member changes the wire format.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public enum RegistrationStatus
    {
        [EnumMember]
        RegistrationCompleted = 0,

        [EnumMember]
        ShouldAcceptPersonalData = 1,

        [EnumMember]
        ShouldValidateEmail = 2
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GetRegistrationStatusResponse
    {
        /// <summary>
        /// Status holds RegistrationCompleted (0) when it is never assigned.
        /// </summary>
        [DataMember]
        public RegistrationStatus Status { get; set; }
    }
}
