/*
 * Response contract returning an array of GraphItem entries typed by Guid? and BaseData; the array
 * is null when absent.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.Ccl.Contract;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeDictionaryGetResponse
    {
        #region Properties

        [DataMember]
        public GraphItem<Guid?, BaseData>[] Result { get; set; }

        #endregion
    }
}
