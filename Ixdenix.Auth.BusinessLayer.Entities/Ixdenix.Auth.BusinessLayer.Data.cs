/*
 * Declares data contracts for DataContractSerializer: app credentials, a token wrapper, a user,
 * and records that link them. Every class uses the same contract namespace and marks each property
 * as a DataMember, so all of them are serialized, including User.Password. HiddenAccountContract
 * and UserAppCredentials are built from the other types.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.Auth.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AppCredentials
    {
        [DataMember]
        public string AppId { get; set; }
        [DataMember]
        public string AppSecret { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AuthToken
    {
        [DataMember]
        public string Value { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class HiddenAccountContract
    {
        [DataMember]
        public User User { get; set; }
        [DataMember]
        public AuthToken Token { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OwnerExternalAliasBaseData
    {
        /// <summary>
        /// Nullable, so an alias can be serialized without any user attached.
        /// </summary>
        [DataMember]
        public Guid? UserId { get; set; }
        [DataMember]
        public AvailableLoginMethods ExternalTypeId { get; set; }
        [DataMember]
        public string ExternalId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class User
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public string Login { get; set; }
        [DataMember]
        public string Password { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class UserAppCredentials
    {
        /// <summary>
        /// Nullable, so app credentials can be sent with no user.
        /// </summary>
        [DataMember]
        public Guid? UserId { get; set; }
        [DataMember]
        public AppCredentials App { get; set; }
    }
}
