/*
 * Returns PurposeBaseData items in a single Purposes list, with no paging members on the message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeGetAllResponse
    {
        [DataMember]
        public List<PurposeBaseData> Purposes { get; set; }
    }
}
