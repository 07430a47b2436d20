/*
 * Serializable record of one organization: identity and owner, publish state and type, contact
 * details, map position, descriptive texts, and the colors and image settings used to present it.
 * OrganizationContract copies the color, logo and cover fields from here into its presentation
 * view, and OrganizationFactory creates it with every field unset.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationEntity
    {
        [DataMember]
        public Guid? Id { get; set; }

        [DataMember]
        public Guid? OwnerId { get; set; }

        [DataMember]
        public OrganizationPublishStateBaseData? PublishStateId { get; set; }

        [DataMember]
        public OrganizationTypeBaseData? TypeId { get; set; }

        [DataMember]
        public string PublicId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string OverrideId { get; set; }

        /// <summary>
        /// Lat and Lng are nullable decimals, so either may be absent on its own.
        /// </summary>
        [DataMember]
        public decimal? Lat { get; set; }

        [DataMember]
        public decimal? Lng { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Tel { get; set; }

        [DataMember]
        public string Web { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string ActivityDesc { get; set; }

        [DataMember]
        public string About { get; set; }

        /// <summary>
        /// Tags is a single string; nothing here splits it into separate values.
        /// </summary>
        [DataMember]
        public string Tags { get; set; }

        [DataMember]
        public string ProductsDesc { get; set; }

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
        /// Image offsets are plain ints, so they read as 0 when never set, unlike the nullable
        /// image ids.
        /// </summary>
        [DataMember]
        public int LogoImgXOffset { get; set; }

        [DataMember]
        public int LogoImgYOffset { get; set; }

        [DataMember]
        public Guid? CoverImgId { get; set; }

        [DataMember]
        public int CoverImgXOffset { get; set; }

        [DataMember]
        public int CoverImgYOffset { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        [DataMember]
        public bool? IsPrefered { get; set; }
    }
}
