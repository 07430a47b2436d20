/*
 * Data contract bundling a ProductOrganizationBaseData, a ProductItem and a
 * ConnectedToOrganization bool that reads as false when the member is missing.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class SearchProductItem
    {
        #region Properties

        [DataMember]
        public ProductOrganizationBaseData ProductOrganization { get; set; }
        [DataMember]
        public ProductItem Item { get; set; }
        [DataMember]
        public bool ConnectedToOrganization { get; set; }

        #endregion
    }
}
