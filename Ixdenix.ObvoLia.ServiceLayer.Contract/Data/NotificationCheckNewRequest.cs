/*
 * Carries an optional latitude and longitude in one serializable request; the Order values put Lat
 * before Lng on the wire, and either may arrive as null.
 */
using Ixdenix.Ccl.Contract;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    #region NotificationCheckNew
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class NotificationCheckNewRequest
    {
        [DataMember(Order = 1)] public decimal? Lat { get; set; }
        [DataMember(Order = 2)] public decimal? Lng { get; set; }
    }
    #endregion
}
