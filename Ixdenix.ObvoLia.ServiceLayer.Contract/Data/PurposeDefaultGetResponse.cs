/*
 * Response contract returning one PurposeBaseData as Result, null when the member is missing.
 */
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeDefaultGetResponse
    {
        #region Properties

        [DataMember]
        public PurposeBaseData Result { get; set; }

        #endregion
    }
}
