/*
 * Response returning a nullable Guid as Result, so a missing value arrives as null.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationCreateResponse
    {
        [DataMember]
        public Guid? Result { get; set; }
    }
}
