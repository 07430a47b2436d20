/*
 * Purpose record with name, description, code and a default culture id; String and string are the
 * same type.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeBaseData
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public String Desc { get; set; }

        [DataMember]
        public String DefaultCultureId { get; set; }

        [DataMember]
        public String Code { get; set; }
    }
}
