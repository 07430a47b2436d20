/*
 * Collects the product organization messages: a latest-aggregation lookup by
 * ProductOrganizationId, feed and position searches, lookups by price id, by organization and by
 * an owner identifier, a showcase catalog item, and provision suggested products. The position
 * searches share one request shape of Query, City, Lat, Lng and long? bounds. Their result rows
 * carry ids with Distance and City instead of full entities.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdenix.ObvoLia.BusinessLayer.Entities;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    /// <summary>
    /// Has the same two members as ProductAggregationGetByPositionContract, a ProductItem and an
    /// OrganizationContract, but is a separate type.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductAggregationGetLastByProductOrganizationContract
    {
        [DataMember]
        public ProductItem Item { get; set; }

        [DataMember]
        public OrganizationContract Organization { get; set; }
    }

    /// <summary>
    /// Takes only a nullable ProductOrganizationId;
    /// ProductAggregationGetLastByProductOrganizationResponse returns one contract, not a list.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductAggregationGetLastByProductOrganizationRequest
    {
        [DataMember]
        public Guid? ProductOrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationFeedGetByPositionRequest
    {
        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public decimal? Lat { get; set; }

        [DataMember]
        public decimal? Lng { get; set; }


        [DataMember]
        public long? StartFrom { get; set; }


        [DataMember]
        public long? EndWith { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationFeedGetByPositionResponse
    {
        /// <summary>
        /// Despite the member name, the list holds ProductOrganizationFeedSearchResult rows, not
        /// bare ids.
        /// </summary>
        [DataMember]
        public List<ProductOrganizationFeedSearchResult> ProductOrganizationIds { get; set; }
    }

    /// <summary>
    /// Has the three members of ProductOrganizationSearchResult plus a nullable
    /// SuggestedProductRelationType.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationFeedSearchResult
    {
        [DataMember]
        public Guid? ProductOrganizationId { get; set; }

        /// <summary>
        /// Distance is a nullable decimal, so a row may carry no distance at all.
        /// </summary>
        [DataMember]
        public decimal? Distance { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public SuggestedProductRelationType? RelationTypeId { get; set; }
    }



    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByPositionRequest
    {
        [DataMember]
        public string Query { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public decimal? Lat { get; set; }

        [DataMember]
        public decimal? Lng { get; set; }


        [DataMember]
        public long? StartFrom { get; set; }


        [DataMember]
        public long? EndWith { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByPositionResponse
    {
        /// <summary>
        /// Also a list of rows under an Ids name; each ProductOrganizationSearchResult pairs an id
        /// with Distance and City.
        /// </summary>
        [DataMember]
        public List<ProductOrganizationSearchResult> ProductOrganizationIds { get; set; }
    }

    /// <summary>
    /// Carries the ids alone as List&lt;Guid?&gt;, with no Distance or City, unlike
    /// ProductOrganizationGetByPositionResponse.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByPositionResponse_OLD
    {
        [DataMember]
        public List<Guid?> ProductOrganizationIds { get; set; }
    }


    /// <summary>
    /// Takes one nullable ProductOrganizationPriceId; ProductByProductOrganizationPriceResponse and
    /// ProductOrganizationGetByPriceIdResponse share the same single ProductItem Result shape.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByPriceIdRequest
    {
        [DataMember]
        public Guid? ProductOrganizationPriceId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductByProductOrganizationPriceResponse
    {
        [DataMember]
        public ProductItem Result { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductAggregationGetLastByProductOrganizationResponse
    {
        [DataMember]
        public ProductAggregationGetLastByProductOrganizationContract Result { get; set; }
    }

    /// <summary>
    /// Scopes by OrganizationId and Query without City or coordinates, and its response returns
    /// bare nullable ids.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByOrganizationRequest
    {
        [DataMember]
        public Guid? OrganizationId { get; set; }

        [DataMember]
        public string Query { get; set; }


        [DataMember]
        public long? StartFrom { get; set; }


        [DataMember]
        public long? EndWith { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByOrganizationResponse
    {
        [DataMember]
        public List<Guid?> ProductOrganizationIds { get; set; }
    }

    /// <summary>
    /// TypeId holds a nullable ProductIdenTypeBaseData and Code an identifier string; the response
    /// returns one ProductOrganizationId, which is null if the member is omitted.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByOwnerIdenRequest
    {
        [DataMember]
        public ProductIdenTypeBaseData? TypeId { get; set; }

        [DataMember]
        public string Code { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByOwnerIdenResponse
    {
        [DataMember]
        public Guid? ProductOrganizationId { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetByPriceIdResponse
    {
        [DataMember]
        public ProductItem Result { get; set; }
    }

    /// <summary>
    /// Pairs a DefaultItem ProductItem with a ProductOrganizationBaseData entity; the response
    /// wraps one such item in Result.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetShowcaseCatalogItemContract
    {
        [DataMember]
        public ProductItem DefaultItem { get; set; }

        [DataMember]
        public ProductOrganizationBaseData ProductOrganization { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationGetShowcaseCatalogItemResponse
    {
        [DataMember]
        public ProductOrganizationGetShowcaseCatalogItemContract Result { get; set; }
    }

    /// <summary>
    /// Row for the position search: a nullable id, a nullable decimal Distance and a City string.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProductOrganizationSearchResult
    {
        [DataMember]
        public Guid? ProductOrganizationId { get; set; }

        [DataMember]
        public decimal? Distance { get; set; }

        [DataMember]
        public string City { get; set; }
    }

    /// <summary>
    /// Uses int? bounds, unlike the long? bounds of the position requests; the response returns
    /// ProvisionSuggestedProductBaseData entities rather than ids.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductGetByOwnerRequest
    {
        [DataMember]
        public int? StartFrom { get; set; }

        [DataMember]
        public int? EndWith { get; set; }
    }

    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class ProvisionSuggestedProductGetByOwnerResponse
    {
        [DataMember]
        public List<ProvisionSuggestedProductBaseData> SuggestedProducts { get; set; }
    }

}
