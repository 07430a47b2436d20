/*
 * Data contract for a purchase and its PurchaseItem list, serialized in declaration order through
 * explicit Order values. Its XML namespace differs from the Ixdenix.DataContract namespace the
 * other contracts here use, so both ends must use that exact string.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "http://www.purchases.example/Asa/Pce/ServiceLayer/WcfService")]
    public class Purchase
    {
        #region Properties

        [DataMember(Order = 1)]
        public string PurchaseLocalId { get; set; }
        [DataMember(Order = 2)]
        public DateTime? PurchaseDate { get; set; }
        /// <summary>
        /// OrganizationId is a string here, while the request contracts carry organization ids as
        /// Guid?.
        /// </summary>
        [DataMember(Order = 3)]
        public string OrganizationId { get; set; }
        [DataMember(Order = 4)]
        public string Info { get; set; }
        [DataMember(Order = 5)]
        public List<PurchaseItem> PurchaseItems { get; set; }

        #endregion
    }
}
