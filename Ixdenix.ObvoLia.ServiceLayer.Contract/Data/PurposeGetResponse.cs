/*
 * Response contract returning a list of GraphItem entries typed by Guid? and BaseData. It has the
 * same element type as the dictionary response, but uses a List instead of an array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.Ccl.Contract;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeGetResponse
    {
        #region Properties

        [DataMember]
        public List<GraphItem<Guid?, BaseData>> Result { get; set; }

        #endregion
    }
}
