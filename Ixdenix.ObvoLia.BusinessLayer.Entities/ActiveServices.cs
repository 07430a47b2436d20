/*
 * Serializable data contract holding two service switches, get data and send data, each with an
 * optional expiration date that may be null.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ActiveServices
    {
        [DataMember]
        public Boolean IsGetData { get; set; }

        [DataMember]
        public DateTime? GetDataExpirationDate { get; set; }

        [DataMember]
        public Boolean IsSendData { get; set; }

        [DataMember]
        public DateTime? SendDataExpirationDate { get; set; }
    }
}
