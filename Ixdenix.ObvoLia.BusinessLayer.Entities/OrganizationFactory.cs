
/*
 * Builds an OrganizationContract holding an empty OrganizationEntity, so its presentation view is
 * not null.
 */
namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    public class OrganizationFactory : IOrganizationFactory
    {
     
        public OrganizationContract CreateEmpty()
        {
            return new OrganizationContract() { OrganizationEntity = new OrganizationEntity() };
        }
    }

}
