/*
 * Display settings of one organization: its ids, colors, logo and cover images with offsets, and
 * lists of other organizations and product order. OrganizationContract fills it from an
 * OrganizationEntity, leaving the parent and other-organization fields null and the product order
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationPresentationEntityContract
    {
         [DataMember]
        public Guid? OrganizationId { get; set; }

        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public Guid? OrganizationParentId { get; set; }

        /// <summary>
        /// Items are nullable Guids, so a list may hold null entries.
        /// </summary>
        [DataMember]
        public List<Guid?> OtherOrganizationsToShow { get; set; }

        [DataMember]
        public List<Guid?> ProductsOrder { get; set; }

        [DataMember]
        public string TextColor { get; set; }

        [DataMember]
        public string BarColor { get; set; }

        [DataMember]
        public string InfoboxColor { get; set; }

        [DataMember]
        public string ProductsBackgroundColor { get; set; }

        [DataMember]
        public Guid? LogoImgId { get; set; }

        /// <summary>
        /// Int32 offsets read as 0 when unset rather than being absent.
        /// </summary>
        [DataMember]
        public Int32 LogoImgXOffset { get; set; }

        [DataMember]
        public Int32 LogoImgYOffset { get; set; }

        [DataMember]
        public Guid? CoverImgId { get; set; }

        [DataMember]
        public Int32 CoverImgXOffset { get; set; }

        [DataMember]
        public Int32 CoverImgYOffset { get; set; }
    }

}
