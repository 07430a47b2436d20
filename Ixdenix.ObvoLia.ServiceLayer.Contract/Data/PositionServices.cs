/*
 * Declares the payloads for creating, reading and modifying a position: coordinates, city, search
 * text, a timestamp and, on create, a type. Every member sets an explicit Order, so wire order
 * follows those numbers rather than the alphabet. PositionModifyRequest adds Id at Order 1, which
 * moves Lat to 2 and each later member up by one compared with PositionCreateRequest.
 * PositionCreateResponce carries only a nullable PositionId.
 */
using Ixdenix.Ccl.Contract;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using System;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    #region PositionCreate
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PositionCreateRequest
    {
        [DataMember(Order = 1)] public Decimal? Lat { get; set; }
        [DataMember(Order = 2)] public Decimal? Lng { get; set; }
        [DataMember(Order = 3)] public String City { get; set; }
        [DataMember(Order = 4)] public String SearchText { get; set; }
        /// <summary>
        /// Inside this class and PositionModifyRequest, the simple name DateTime in an expression
        /// binds to this property, whose type is DateTime?, so added code that needs the type has
        /// to write System.DateTime.
        /// </summary>
        [DataMember(Order = 5)] public DateTime? DateTime { get; set; }

        [DataMember(Order = 6)]
        public PositionTypeBaseData? TypeId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PositionCreateResponce
    {
        [DataMember(Order = 1)] public Guid? PositionId { get; set; }
    }
    #endregion

    #region PositionGet
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PositionGetResponce
    {
        [DataMember(Order = 1)] public PositionBaseData Result { get; set; }
    }
    #endregion

    #region PositionModify
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class PositionModifyRequest
    {
        [DataMember(Order = 1)] public Guid? Id { get; set; }
        [DataMember(Order = 2)] public Decimal? Lat { get; set; }
        [DataMember(Order = 3)] public Decimal? Lng { get; set; }
        [DataMember(Order = 4)] public String City { get; set; }
        [DataMember(Order = 5)] public String SearchText { get; set; }
        [DataMember(Order = 6)] public DateTime? DateTime { get; set; }
    }
    #endregion
}
