/*
 * Request contract carrying two PurposeBaseData values, Purpose and GlobalPurpose. With no Order
 * set they are written alphabetically, so GlobalPurpose comes first.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeConnectGlobalPurposeRequest
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Purpose { get; set; }
        [DataMember]
        public PurposeBaseData GlobalPurpose { get; set; }

        #endregion
    }
}
