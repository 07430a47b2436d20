/*
 * Response contract returning a list of GraphItem entries typed by Guid? and BaseData, null when
 * the member is missing on deserialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.Ccl.Contract;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeGlobalsChildrenGetResponse
    {
        #region Properties

        [DataMember]
        public List<GraphItem<Guid?, BaseData>> Result { get; set; }

        #endregion
    }
}
