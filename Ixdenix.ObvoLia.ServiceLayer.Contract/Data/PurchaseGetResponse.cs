/*
 * Response contract returning the matched purchases as a list of PurchaseContract, null when the
 * member is missing on deserialization.
 */
#region Using

using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurchaseGetResponse
    {
        #region Properties

        [DataMember]
        public List<PurchaseContract> Result { get; set; }

        #endregion
    }
}
