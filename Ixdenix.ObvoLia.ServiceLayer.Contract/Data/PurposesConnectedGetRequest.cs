/*
 * Request contract combining an OpGroupBaseData, an Owner and an optional PurposeType. DataMember
 * sets no Name, so the property named Opgroup is serialized under that exact spelling.
 */
#region Using

using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

#endregion

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposesConnectedGetRequest
    {
        #region Properties

        [DataMember]
        public OpGroupBaseData Opgroup { get; set; }
        [DataMember]
        public Owner Owner { get; set; }
        [DataMember]
        public PurposeType? PurposeTypeId { get; set; }

        #endregion
    }
}
