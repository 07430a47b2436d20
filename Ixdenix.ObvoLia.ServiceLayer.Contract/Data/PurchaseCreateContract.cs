/*
 * Purchase input shape: PurchaseContract's members without Id or any organization field, so the
 * sender supplies only LocalId, Date, TotalPrice, TotalDesc, Info and StateId, all of them
 * optional.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseCreateContract
    {

        [DataMember]
        public string LocalId { get; set; }

        [DataMember]
        public System.DateTime? Date { get; set; }

        [DataMember]
        public decimal? TotalPrice { get; set; }

        [DataMember]
        public string TotalDesc { get; set; }

        [DataMember]
        public string Info { get; set; }

        [DataMember]
        public PurchaseStateType? StateId { get; set; }
    }
}
