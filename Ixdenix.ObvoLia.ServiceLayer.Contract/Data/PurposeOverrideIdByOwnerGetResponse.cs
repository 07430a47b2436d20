/*
 * Response contract returning an array of PurposeIdOverrideBaseData entries, null when the Result
 * member is absent.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeOverrideIdByOwnerGetResponse
    {
        #region Properties

        [DataMember]
        public PurposeIdOverrideBaseData[] Result { get; set; }

        #endregion
    }
}
