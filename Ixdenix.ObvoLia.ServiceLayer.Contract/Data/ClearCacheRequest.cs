/*
 * Carries an optional OwnerId; a missing or null member deserializes as a null Guid?.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ClearCacheRequest
    {
        [DataMember]
        public Guid? OwnerId { get; set; }
    }
}
