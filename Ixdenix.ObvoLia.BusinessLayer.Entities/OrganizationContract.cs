/*
 * Wraps an OrganizationEntity for the data contract and derives a presentation view from it on
 * every read. OrganizationPresentationEntity is not stored: each get builds a new
 * OrganizationPresentationEntityContract from the entity's ids, colors and logo and cover image
 * settings, so a change to the entity shows on the next read.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class OrganizationContract
    {
        [DataMember]
        public OrganizationEntity OrganizationEntity { get; set; }

        [DataMember]
        public OrganizationPresentationEntityContract OrganizationPresentationEntity 
        {
            // The parent id and other organizations to show are always null and ProductsOrder is a
            // fresh empty list, since the entity has no such fields.
            get
            {
                // With no entity there is nothing to project, so the property reads, and
                // serializes, as null.
                if (OrganizationEntity == null)
                    return null;
                else
                    return new OrganizationPresentationEntityContract()
                    {
                        OrganizationId = OrganizationEntity.Id,
                        OwnerId = OrganizationEntity.OwnerId,
                        OrganizationParentId = null, 
                        OtherOrganizationsToShow = null, 
                        ProductsOrder = new System.Collections.Generic.List<Guid?>(),
                        TextColor = OrganizationEntity.TextColor,
                        BarColor = OrganizationEntity.BarColor, 
                        InfoboxColor = OrganizationEntity.InfoboxColor, 
                        ProductsBackgroundColor = OrganizationEntity.ProductsBackgroundColor,
                        LogoImgId = OrganizationEntity.LogoImgId, 
                        LogoImgXOffset = OrganizationEntity.LogoImgXOffset, 
                        LogoImgYOffset = OrganizationEntity.LogoImgYOffset,
                        CoverImgId = OrganizationEntity.CoverImgId,
                        CoverImgXOffset = OrganizationEntity.CoverImgXOffset, 
                        CoverImgYOffset = OrganizationEntity.CoverImgYOffset
                    };
            }
            // Any assigned value, including one set during deserialization, is dropped; reads
            // always rebuild from OrganizationEntity.
            set {; }
        }
    }
}
