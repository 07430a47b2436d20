/*
 * Response contract returning a single GraphItem typed by Guid? and BaseData, unlike the list and
 * array results of the other purpose responses.
 */
using System;
using System.Runtime.Serialization;
using Ixdenix.Ccl.Contract;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PurposeOwnerRefGetResponse
    {
        #region Properties

        [DataMember]
        public GraphItem<Guid?, BaseData> Result { get; set; }

        #endregion
    }
}
