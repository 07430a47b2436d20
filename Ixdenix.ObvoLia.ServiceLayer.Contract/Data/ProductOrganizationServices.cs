/*
 * Declares request and response shapes for product organization lookups: a search by text, city
 * and coordinates with paging bounds, a lookup that takes a ProductOrganizationPriceBaseData and
 * returns one ProductItem, and a catalog query filtered by text, purpose id and publish state. No
 * DataMember sets Order, so members serialize alphabetically by name, for example EndWith,
 * GlobalPurposeId, PublishState, Query, StartFrom in the catalog request.
 */
using Ixdenix.Ccl.Contract;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.BusinessLayer;
using System;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    #region ProductOrganizationGetByPosition
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByPositionRequest_OLD
    {
        [DataMember()]
        public String Query { get; set; }

        [DataMember()]
        public String City { get; set; }

        [DataMember()]
        public Decimal? Lat { get; set; }

        [DataMember()]
        public Decimal? Lng { get; set; }

        /// <summary>
        /// Bounds are nullable Int64 here, unlike the int bounds of
        /// OrganizationGetByPositionRequest, so an omitted bound stays null instead of becoming 0.
        /// </summary>
        [DataMember()]
        public Int64? StartFrom { get; set; }

        [DataMember()]
        public Int64? EndWith { get; set; }
    }
    #endregion

    #region ProductGetByProductOrganizationPrice
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductGetByProductOrganizationPriceRequest
    {
        [DataMember()]
        public ProductOrganizationPriceBaseData ProductOrganizationPrice { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductGetByProductOrganizationPriceResponse
    {
        [DataMember()]
        public ProductItem Result { get; set; }
    }
    #endregion

    #region ProductOrganizationGetCatalog with overrides
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetCatalogRequest
    {
        [DataMember()]
        public string Query { get; set; }

        [DataMember()]
        public Guid? GlobalPurposeId { get; set; }

        /// <summary>
        /// Nullable, so a catalog request may leave the publish state out and it arrives as null.
        /// </summary>
        [DataMember()]
        public ProductPublishStateBaseData? PublishState { get; set; }

        [DataMember()]
        public Int64? StartFrom { get; set; }

        [DataMember()]
        public Int64? EndWith { get; set; }
    }
    #endregion
}
